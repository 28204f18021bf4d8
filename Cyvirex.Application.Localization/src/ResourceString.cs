/*
 * A localizable string with an id and default text, resolved through the registered
 * ILocalizationManager on each read.
 */
using Cyvirex.Application.Framework;

namespace Cyvirex.Application.Localization
{
    public class ResourceString
    {
        private readonly string _value;

        public string Id { get; private set; }

        /// <summary>
        /// The untranslated default text, without the "*" mark.
        /// </summary>
        internal string DefaultValue => _value;

        public string Value
        {
            get
            {
                // Looked up on every access; a missing or empty translation yields the default
                // prefixed with *, e.g. Save becomes *Save.
                var translation = ServiceProvider.GetService<ILocalizationManager>().GetTranslation(Id);
                if (string.IsNullOrEmpty(translation))
                    return "*" + _value;

                return translation;
            }
        }



        public ResourceString(string id, string value)
        {
            Id = id;
            _value = value;
        }

        public static implicit operator string(ResourceString r)
        {
            // A null instance converts to string.Empty.
            if (r != null)
                return r.Value;

            return string.Empty;
        }

        public string Format(params object[] args)
        {
            // The resolved text is the format string, so its placeholders must match args.
            return string.Format(ToString(), args);
        }

        public override string ToString()
        {
            return Value;
        }
    }
}

/*
 * A service holding the display language and returning translated text for a string id.
 */
using Cyvirex.Application.Framework;

namespace Cyvirex.Application.Localization
{
    public interface ILocalizationManager : IService
    {
        string CurrentUserDisplayLanguage { get; set; }
        string GetTranslation(string resourceStringId);
    }
}

using System;
using System.IO;
using System.Xml;

using Cyvirex.Application.Framework;
using Cyvirex.Application.Localization;
using Cyvirex.Config.Validator.Properties;

namespace Fennonia.Config.Validator
{
    class Program
    {
        static int Main(string[] args)
        {
            // The validation messages are ResourceStrings, which need a localization manager.
            ServiceProvider.RegisterService(typeof(ILocalizationManager), new LocalizationManager());
            try
            {
                if (!CheckArgs(args))
                {
                    return -1;
                }

                // The xsd reader has no resolver, so the schema file's references to external
                // resources are not fetched.
                using (XmlReader xsd = new XmlTextReader(args[1]) { XmlResolver = null })
                {
                    string errors;
                    // The first argument is the configuration file and the second is its schema.
                    if (!Cyvirex.Config.Validator.GlobalConfigValidator.Validate(args[0], out errors, xsd))
                    {
                        Console.WriteLine(errors);
                        return -1;
                    }
                }
            }
            catch (Exception exc)
            {
                // Any failure, such as malformed XML, is printed and exits with minus one.
                Console.WriteLine(exc);
                return -1;
            }

            // Waits for a line of input only after a successful check. Every failure path returns
            // without waiting.
            Console.ReadLine();
            return 0;
        }

        /// <summary>
        /// Validates that the parameters are valid
        /// </summary>
        /// <param name="args">The arguments of the software exe</param>
        /// <returns>true id valid parameters</returns>
        private static bool CheckArgs(string[] args)
        {
            if (args.Length != 2)
            {
                Console.WriteLine("Usage: Cyvirex.Config.Validator.exe [global.config] [globalConfigSchema.xsd]");

                return false;
            }

            return CheckFileExists(args[0]) && CheckFileExists(args[1]);
        }

        /// <summary>
        /// Check given path
        /// </summary>
        /// <param name="filePath">Path to check</param>
        /// <returns>True if valid</returns>
        private static bool CheckFileExists(string filePath)
        {
            if (!File.Exists(filePath))
            {
                Console.WriteLine("Cannot find file: {0}", filePath);
                return false;
            }

            return true;
        }
    }
}

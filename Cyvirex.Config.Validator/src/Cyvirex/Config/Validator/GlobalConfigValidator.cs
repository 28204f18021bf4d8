using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;

using Cyvirex.Application.Localization;

namespace Cyvirex.Config.Validator
{
    /// <summary>
    /// Class to validate a given GlobalConfig xml file
    /// </summary>
    public class GlobalConfigValidator
    {
        /// <summary>
        /// Validates a global configuration xml file agains the xsd
        /// </summary>
        /// <param name="fileToValidate">The global configuration file to validate</param>
        /// <param name="messages">This output exposes all the validation errors that were encountered</param>
        /// <param name="xsdReader">XmlReader on the BaseConfig xsd file (used to generate the full schema)</param>
        /// <returns>True if was a valid global configuration</returns>
        public static bool Validate(string fileToValidate, out string messages, XmlReader xsdReader)
        {
            XmlSchemaSet schemaSet = GetConfigSchemaSet(xsdReader);
            bool errors = false;
            XDocument document = XDocument.Load(fileToValidate);
            messages = string.Empty;
            StringBuilder errorsStrings = new StringBuilder();

            // The header line naming the file is written first, but it reaches messages only when
            // an error occurs, so a valid file leaves messages empty.
            errorsStrings.AppendLine(string.Format(
                                         StringDefinitions.LogGlobalConfigurationValidationFailed,
                                         fileToValidate));

            // Because a handler is supplied, schema errors are reported through it instead of
            // being thrown, so every problem is collected. True attaches schema info to the loaded
            // nodes.
            document.Validate(schemaSet, (o, e) =>
                                         {
                                             errorsStrings.AppendLine(GetMessageLine(o, e));
                                             errors = true;
                                         },
                              true);

            if (errors)
            {
                messages = errorsStrings.ToString();
            }

            return !errors;
        }

        /// <summary>
        /// Given a Config xsd generates the entire Schema with the inheritance expanded.
        /// </summary>
        /// <param name="xsdReader">Xsd file</param>
        /// <returns>The schema with all the expanded inheritance types.</returns>
        public static XmlSchemaSet GetConfigSchemaSet(XmlReader xsdReader)
        {
            // The resource name must match the default namespace plus the Resources folder path,
            // or the stream comes back null.
            XmlReader xslt = new XmlTextReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("Cyvirex.Config.Validator.Resources.schema_transform.xslt"));
            System.Xml.Xsl.XslCompiledTransform xslTransformer = new System.Xml.Xsl.XslCompiledTransform();
            // Closing the reader also closes the resource stream it reads.
            using (xslt)
            {
                xslTransformer.Load(xslt);
            }

            using (var memoryStream = new MemoryStream())
            {
                XmlWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
                xslTransformer.Transform(xsdReader, xmlTextWriter);
                // Rewinds so the schema reader starts at the beginning of the transformed output
                // rather than at its end.
                memoryStream.Position = 0;

                XmlSchemaSet schemaSet = new XmlSchemaSet();
                schemaSet.Add(string.Empty, new XmlTextReader(memoryStream));

                // Add reads the schema before returning, so disposing the stream here leaves the
                // set usable.
                return schemaSet;
            }
        }

        /// <summary>
        /// Makes the string of the message sent in the event of an invalid xsd
        /// </summary>
        /// <param name="o">Sender</param>
        /// <param name="e">Arguments about the event</param>
        /// <returns>string of the message</returns>
        public static string GetMessageLine(object o, ValidationEventArgs e)
        {
            if (e == null)
            {
                return string.Empty;
            }

            XElement element = o as XElement;
            string name = element != null
                              ? element.Name.LocalName
                              : string.Empty;

            // The message stays as it is when the sender is not an element, for example an
            // attribute, or when it already names the element. Otherwise the element's own name is
            // put in front.
            if (!(name == string.Empty || e.Message.Contains(name)))
            {
                // Fixes the problem: XSL probably renames element names during transformation of the .xsd file,
                // that is why it's necessary to ensure that the correct element name is printed in the output.
                // The correct element name is taken from the name of element in the XDocument
                return string.Format("The element '{0}' has incomplete content. {1}", name, e.Message);
            }
            return e.Message;
        }

    }
}

/*
 * Runs the validator program in process by invoking its assembly's entry point with the console
 * captured. It checks the exit code and the printed text for a valid global config, an invalid one
 * and bad arguments.
 */
using System;
using System.IO;
using Cyvirex.Config.Validator;
using Xunit;

namespace Cyvirex.Tests
{
    /// <summary>
    /// The configuration validator program, run through its own Main.
    /// </summary>
    public class ValidatorTests : IDisposable
    {
        private readonly TestData _data = new TestData();
        private static readonly string Schema1 = Path.Combine(SourceRoot(), "Cyvirex.Configuration", "src", "schema1.xsd");

        internal static string SourceRoot()
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries until a folder holds Cyvirex.slnx; if the walk
            // passes the filesystem root, GetDirectoryName returns null and Path.Combine throws.
            while (!File.Exists(Path.Combine(dir, "Cyvirex.slnx")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            return dir;
        }

        private static int Run(out string output, params string[] args)
        {
            var oldOut = Console.Out;
            var oldIn = Console.In;
            var writer = new StringWriter();
            Console.SetOut(writer);
            // Standard input holds one empty line, so a single line read by the program returns at
            // once instead of waiting.
            Console.SetIn(new StringReader(Environment.NewLine));
            try
            {
                // The args array is wrapped in an object array so it arrives as Main's one
                // parameter; an exception from Main comes out wrapped in
                // TargetInvocationException.
                return (int)typeof(GlobalConfigValidator).Assembly.EntryPoint.Invoke(null, new object[] { args });
            }
            finally
            {
                Console.SetOut(oldOut);
                Console.SetIn(oldIn);
                // The console is restored and the output captured even when Main throws.
                output = writer.ToString();
            }
        }

        [Fact]
        public void Valid_global_config_exits_zero()
        {
            Assert.Equal(0, Run(out var output, _data.GlobalConfigPath, Schema1));
            Assert.Equal(string.Empty, output);
        }

        [Fact]
        public void Invalid_config_prints_every_message_naming_the_element_and_exits_minus_one()
        {
            var bad = Path.Combine(_data.Root, "bad.xml");
            // Rel C's Relation tags become Relaton and Rel A's IsChecked becomes yes, giving two
            // separate errors that the output must both mention.
            File.WriteAllText(bad, TestData.GlobalXml
                .Replace("<Relation><IsChecked>false</IsChecked><RelationName>Rel C</RelationName>", "<Relaton><IsChecked>false</IsChecked><RelationName>Rel C</RelationName>")
                .Replace("<Language>de_DE</Language></Relation>", "<Language>de_DE</Language></Relaton>")
                .Replace("<IsChecked>true</IsChecked>", "<IsChecked>yes</IsChecked>"));

            Assert.Equal(-1, Run(out var output, bad, Schema1));
            Assert.Contains(bad, output);
            Assert.Contains("'Relaton'", output);
            Assert.Contains("IsChecked", output);
        }

        [Fact]
        public void Wrong_arguments_print_usage_or_the_missing_file()
        {
            Assert.Equal(-1, Run(out var usage, _data.GlobalConfigPath));
            Assert.Contains("Usage: Cyvirex.Config.Validator.exe", usage);

            Assert.Equal(-1, Run(out var missing, Path.Combine(_data.Root, "none.xml"), Schema1));
            Assert.Contains("Cannot find file: " + Path.Combine(_data.Root, "none.xml"), missing);
        }

        public void Dispose() => _data.Dispose();
    }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using IXVIVEL.Base;
using IXVIVEL.CmdMLApi;
using IXVIVEL.CmdMLController;
using IXVIVEL.CmdMLController.Exceptions;
using IXVIVEL.ExceptionHandling;
using IXVIVEL.Localization;
using IXVIVEL.Utilities;
using IXVIVEL.Utilities.CommandLine;
using IXVIVEL.XML;
using Xunit;

namespace IXVIVEL.Tests
{
    public class FoundationTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own folder, removed
        /// with its files in Dispose.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public FoundationTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void CommandLineGivesCmdMLOptions()
        {
            var controller = new CmdMLLogicController(dir, "Tool");
            // One-letter values expand: V:L gives "Low" and G:N gives "None"; the Task value is
            // kept as given.
            ICmdML given = controller.GetCmdML(new[] { "-V:L", "-G:N", "-T:some/file" });
            Assert.Equal(new Dictionary<string, string> { { "Verbosity", "Low" }, { "Display_Next_Time", "None" }, { "Task", "some/file" } }, given.GetOptions());

            ICmdML defaults = controller.GetCmdML(new string[0]);
            // With no arguments the defaults apply and no Task option is present.
            Assert.Equal(new Dictionary<string, string> { { "Verbosity", "High" }, { "Display_Next_Time", "All" } }, defaults.GetOptions());

            // A value outside the accepted letters throws.
            Assert.Throws<CommandLineArgumentValueInvalidException>(() => controller.GetCmdML(new[] { "-V:X" }));

            string file = DefaultCmdMLFileCreator.CreateCmdMLFile(dir, "Tool");
            ICmdMLFileManager manager = CmdMLFileManagerFactory.Create();
            ICmdML stored = manager.ReadFile(file, "Tool");
            stored.AddOption("Extra", "1");
            manager.Save(stored);
            // The file's options are loaded first, then the command line overrides them: "M"
            // becomes "Medium" while "Extra" stays "1".
            ICmdML fromFile = controller.GetCmdML(new[] { "-C:" + file, "--Verbosity", "M" });
            Assert.Equal(file, fromFile.FileName);
            Assert.Equal("1", fromFile.GetOptionValue("Extra"));
            Assert.Equal("Medium", fromFile.GetOptionValue("Verbosity"));

            // An empty CmdML file named relative to the current folder.
            string empty = DefaultCmdMLFileCreator.CreateCmdMLFile(dir, "Other");
            // UnescapeDataString turns URI escapes such as %20 back into plain characters; the
            // relative name must come back as the full path.
            string relative = Uri.UnescapeDataString(new Uri(Environment.CurrentDirectory + Path.DirectorySeparatorChar).MakeRelativeUri(new Uri(empty)).ToString());
            Assert.Equal(empty, controller.GetCmdML(new[] { "-C:" + relative, "-V:L" }).FileName);
        }

        [Fact]
        public void CmdMLFileOptionsAreChangedAndSaved()
        {
            string file = DefaultCmdMLFileCreator.CreateCmdMLFile(dir, "App");
            // Files are created under a CmdML subfolder and named after the application, as in
            // App_CmdML.xml.
            Assert.Equal(Path.Combine(dir, "CmdML", "App_CmdML.xml"), file);
            ICmdMLFileManager manager = CmdMLFileManagerFactory.Create();
            ICmdML cmdML = manager.ReadFile(file, "App");
            cmdML.AddOption("A", "1");
            cmdML.AddOption("B", "2");
            cmdML.ChangeOptionValue("A", "3");
            cmdML.RemoveOption("B");
            string copy = Path.Combine(dir, "copy.xml");
            // SaveAs also moves the object to the new path.
            manager.SaveAs(copy, cmdML);
            Assert.Equal(copy, cmdML.FileName);
            // Only A survives, with its changed value; B was removed before saving.
            Assert.Equal(new Dictionary<string, string> { { "A", "3" } }, manager.ReadFile(copy, "App").GetOptions());

            // A file named relative to the current folder.
            string second = Path.Combine(dir, "second.xml");
            // A relative name is resolved against the current folder before it is stored.
            manager.SaveAs(Uri.UnescapeDataString(new Uri(Environment.CurrentDirectory + Path.DirectorySeparatorChar).MakeRelativeUri(new Uri(second)).ToString()), cmdML);
            Assert.Equal(second, cmdML.FileName);
            Assert.True(File.Exists(second));
        }

        [Fact]
        public void CommandLineParserReadsShortAndLongFlags()
        {
            // In "a:bc:d:e:f:" a colon marks a flag that takes arguments, so only b takes none.
            // The long forms pair with the letters in order.
            var parser = new CommandLineParser(
                new[] { "-a:x,y", "--beta", "/c", "v1,", "v2", "--delta=z", "-ew", "--foxtrot", "q" },
                "a:bc:d:e:f:", new[] { "alpha", "beta", "gamma", "delta", "echo", "foxtrot" });
            // Arguments may be comma-separated in one token.
            Assert.Equal(new[] { "x", "y" }, parser["a"].Args);
            Assert.True(parser["b"].IsSet);
            Assert.Equal(FormUsed.LongForm, parser["b"].FormUsed);
            // "/" is also a flag prefix, and a trailing comma carries the list on to the next
            // token: "v1," "v2" gives v1 and v2.
            Assert.Equal(new[] { "v1", "v2" }, parser["c"].Args);
            // A long flag can take its value after "=", a short one can take it directly after the
            // letter ("-ew" gives w), and either can take it from the next token.
            Assert.Equal(new[] { "z" }, parser["d"].Args);
            Assert.Equal(new[] { "w" }, parser["e"].Args);
            Assert.Equal(new[] { "q" }, parser["f"].Args);
            Assert.Equal(FormUsed.ShortForm, parser["e"].FormUsed);
        }

        [Fact]
        public void XMLHelpersReadAndSetValues()
        {
            string file = Path.Combine(dir, "a.xml");
            File.WriteAllText(file, "<Root><Item id=\"1\">old</Item></Root>");
            var document = new XmlDocument();
            document.Load(file);
            // The file name is taken from the loaded document.
            var xmlFile = new XMLFile { DocumentObject = document };
            Assert.Equal(file, xmlFile.FileName);

            XPathNavigator item = xmlFile.XPathNavigator.SelectSingleNode("Item");
            Assert.Equal("1", XMLHelper.GetAttributeValue(item, "id"));
            XMLHelper.SetAttributeValue(item, "id", "2");
            Assert.True(XMLHelper.SetElementValue(xmlFile.XPathNavigator, "Item", "new"));
            string value = null;
            Assert.True(XMLHelper.GetElementValue(xmlFile.XPathNavigator, "Item", ref value));
            Assert.Equal("new", value);
            // The attribute and the text are changed in the same document object, with no save.
            Assert.Equal("<Root><Item id=\"2\">new</Item></Root>", document.OuterXml);

            var list = new XMLFileList();
            list.AddFile(xmlFile);
            Assert.Same(xmlFile, list[file]);
            // An unknown name throws instead of returning null.
            Assert.Throws<NonExistingFileException>(() => list[file + "x"]);
        }

        [Fact]
        public void UnhandledExceptionIsWrappedAndReported()
        {
            var handler = new UnhandledExceptionHandler();
            IXVIVELException raised = null;
            handler.GracefulShutdownEvent += (sender, args) => raised = args.Exception;
            string shown = null;
            // The report form is closed from the Idle handler so OnThreadException can return; its
            // text is recorded only once.
            EventHandler idle = (sender, args) =>
            {
                UnhandledExceptionHandlerForm open = null;
                foreach (Form form in Application.OpenForms)
                    open = form as UnhandledExceptionHandlerForm ?? open;
                if (open == null || shown != null) return;
                shown = open.LabelMessage.Text + open.ErrorDisplay.Text;
                open.Close();
            };
            Application.Idle += idle;
            try
            {
                Application.OnThreadException(new IOException("disk full"));
            }
            finally
            {
                Application.Idle -= idle;
            }

            // The original exception becomes the inner one, and its message gets the wrapper
            // prefix.
            Assert.IsType<IOException>(raised.InnerException);
            Assert.Equal("IXVIVEL Wrapped Exception: disk full", raised.Message);
            Assert.Equal(Thread.CurrentPrincipal.Identity.Name, raised.EnvironmentSnapshot.ThreadUser);
            Assert.Contains(AppDomain.CurrentDomain.FriendlyName, shown);
            // The expected text is adjusted for platforms where NewLine is not "\r\n".
            Assert.Contains("Error Message:\r\n================\r\ndisk full".Replace("\r\n", Environment.NewLine), shown);
        }

        [Fact]
        public void LocalisationConvertsUnderGermanCulture()
        {
            // The culture is restored in finally so later code on this thread keeps its own.
            CultureInfo saved = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                // de-DE uses a comma as the decimal separator: "1234.5" becomes "1234,5" and back.
                Assert.Equal("1234,5", LocalNumConverters.GetLocalStringFromInvariant("1234.5"));
                Assert.Equal("1234.5", LocalNumConverters.GetInvariantFromLocalString("1234,5", typeof(double)));
                // The invariant string uses a point whatever the current culture is.
                Assert.Equal("0.75", LocalNumConverters.GetInvariantStringFromObject(0.75f));

                var date = new DateTime(2024, 3, 1, 13, 5, 0);
                string local = DateTimeConverter.ConvertInvariantTimeToLocal(date.ToString(CultureInfo.InvariantCulture));
                Assert.Equal(date.ToString(new CultureInfo("de-DE")), local);
                Assert.Equal(date.ToString(CultureInfo.InvariantCulture), DateTimeConverter.ConvertLocalDateTimeToInvariant(local));

                var strings = new ResourceStringsManager("IXVIVEL.ExceptionHandling.Properties.Resources", typeof(IXVIVELException).Assembly);
                Assert.Equal("N/A", strings.GetString("NotApplicable"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }

        [Fact]
        public void StatusCodeAndDebugLogger()
        {
            var status = new StatusCode();
            status.AddData("k", "v1");
            // A second AddData for the same name replaces the value, and the name is listed once.
            status.AddData("k", "v2");
            Assert.Equal(new[] { "k" }, status.DataNames);
            Assert.Equal("v2", status["k"]);
            Assert.Throws<NonExistingDataValueException>(() => status["x"]);

            string log = Path.Combine(dir, "debug.log");
            var logger = new DebugLogger(log);
            logger.Log("one");
            logger.Log("");
            logger.Log("two");
            // The empty message writes no line, and every line ends with "\n" rather than NewLine.
            Assert.Equal("one\ntwo\n", File.ReadAllText(log));
        }

        [Fact]
        public void CommandLineParserErrors()
        {
            string[] longForms = { "alpha", "beta" };
            // The short and long forms of one flag count as the same flag given twice.
            Assert.Throws<FlagUsedMoreThanOnceException>(() => new CommandLineParser(new[] { "-b", "--beta" }, "a:b", longForms));
            // A flag directly followed by another flag has no arguments.
            Assert.Throws<FlagRequiresArgumentsException>(() => new CommandLineParser(new[] { "-a", "-b" }, "a:b", longForms));
            Assert.Throws<FlagRequiresArgumentsException>(() => new CommandLineParser(new[] { "--alpha" }, "a:b", longForms));
            Assert.Throws<FlagDoesNotTakeArgumentsException>(() => new CommandLineParser(new[] { "-b:x" }, "a:b", longForms));
            // A bare word and a letter missing from the spec are both invalid flags.
            Assert.Throws<FlagInvalidException>(() => new CommandLineParser(new[] { "plain" }, "a:b", longForms));
            Assert.Throws<FlagInvalidException>(() => new CommandLineParser(new[] { "-z" }, "a:b", longForms));
            // Two long forms but only one flag letter.
            Assert.Throws<TooManyLongFormFlagsException>(() => new CommandLineParser(new string[0], "a:", longForms));
        }

        [Fact]
        public void CmdMLErrors()
        {
            ICmdMLFileManager manager = CmdMLFileManagerFactory.Create();
            ICmdML cmdML = manager.ReadFile(DefaultCmdMLFileCreator.CreateCmdMLFile(dir, "App"), "App");
            cmdML.AddOption("A", "1");
            var duplicate = Assert.Throws<CmdMLOptionAlreadyExistsException>(() => cmdML.AddOption("A", "2"));
            // The message is the general wrapper text, not the option name.
            Assert.Equal("An error has happened in IXVIVEL. See inner exception.", duplicate.Message);
            Assert.Throws<CmdMLOptionDoesNotExistException>(() => cmdML.ChangeOptionValue("B", "2"));
            Assert.Throws<CmdMLOptionDoesNotExistException>(() => cmdML.GetOptionValue("B"));

            cmdML.RemoveOption("A");
            manager.Save(cmdML);
            // After its last option is removed and the file saved, the file holds no App element.
            Assert.DoesNotContain("<App", File.ReadAllText(cmdML.FileName));

            string foreign = Path.Combine(dir, "foreign.xml");
            File.WriteAllText(foreign, "<Other />");
            // A file whose root is not CmdML is rejected.
            Assert.Throws<InvalidCmdMLFileException>(() => manager.ReadFile(foreign, "App"));
            // A -C path to a missing file throws FileNotFoundException.
            Assert.Throws<FileNotFoundException>(() => new CmdMLLogicController(dir, "App").GetCmdML(new[] { "-C:" + foreign + "x" }));
        }
    }
}

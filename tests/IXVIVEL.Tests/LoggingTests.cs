using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using System.Xml.Linq;
using IXVIVEL.Diagnostics;
using IXVIVEL.Logging;
using IXVIVEL.Messages;
using Xunit;

namespace IXVIVEL.Tests
{
    // StandardLogger is static: tests in other classes that use it belong in this collection.
    [Collection("Static state")]
    public class LoggingTests
    {
        /// <summary>
        /// The listener's full type name, as GetAvailableListeners reports it.
        /// </summary>
        private const string Controllable = "IXVIVEL.Logging.ControllableListener";

        [Fact]
        public void LogManagerDiscoversTheListenersAndALoggerHandsOnlyMessagesInItsRangeToThem()
        {
            ILogManager manager = LogManager.Create();
            var available = manager.GetAvailableListeners().Cast<string>().ToList();
            Assert.Contains("IXVIVEL.Logging.StreamListener", available);
            Assert.Contains("IXVIVEL.Logging.MessageViewerListener", available);
            Assert.Contains(Controllable, available);

            ILogger logger = manager.GetLoggerByName("range");
            var listener = (IListenerControl)manager.GetListenerWithArguments(Controllable, "App");
            logger.RegisterListener((IListener)listener);
            // Only messages logged after this start are kept under "all".
            listener.StartListenerLog("all");
            logger.MinimumLevel = Level.Information;
            // Both bounds are inclusive: of Debug, Information, Warning and Error only Information
            // and Warning reach the listener.
            logger.MaximumLevel = Level.Warning;
            foreach (Level level in new[] { Level.Debug, Level.Information, Level.Warning, Level.Error })
                logger.Log(logger.CreateMessageDescriptorWithValues("1", level, level.DisplayName, null, null));

            Assert.Equal(new[] { "Information", "Warning" }, listener.ListenerLogSnapShotAll()["all"].Select(m => m.Message));
        }

        [Fact]
        public void TheLayoutsFormatAMessageAsTheirCodeSays()
        {
            var message = new MessageDescriptor
            {
                MessageId = "7", Level = Level.Warning, Message = "a {0}\u0001", MessageArgs = new object[] { "b" },
                Environment = new EnvironmentSnapshot()
            };

            // Tab-separated level, id and formatted text, then two empty fields and a line break.
            // The control character is written unchanged.
            Assert.Equal("Warning\t7\ta b\u0001\t\t" + System.Environment.NewLine, Format(new DefaultLayout(), message));
            // Id and text with one trailing tab and no line break.
            Assert.Equal("7\ta b\u0001\t", Format(new MessageServerLayout(), message));
            XElement msg = XElement.Parse(Format(new MsgMLLayout(), message));
            Assert.Equal("7", (string)msg.Attribute("number"));
            Assert.Equal("Warning", (string)msg.Element("Level"));
            // XML 1.0 cannot hold U+0001, so MsgML writes it as "0x1".
            Assert.Equal("a b0x1", (string)msg.Element("Text"));
        }

        [Fact]
        public void XmlDefinedMapGivesLevelsByIntAndStringIdAndADuplicateCodeThrows()
        {
            var map = new XmlDefinedMessageIdToLevelMap(XDocument.Parse(
                "<Levels><MessageLevel MessageCode='00000042'>" + Level.Warning.Value + "</MessageLevel>" +
                "<MessageLevel MessageCode='Audit' LevelName='Audit'>9</MessageLevel></Levels>"));

            // The int 42 matches the code "00000042", and the map returns the Level.Warning
            // instance itself.
            Assert.Same(Level.Warning, map.GetLevel(42));
            Assert.Equal("Audit", map.GetLevel("Audit").DisplayName);
            Assert.Throws<KeyNotFoundException>(() => map.GetLevel(43));
            // The same code twice is rejected while the map is built.
            Assert.Throws<ArgumentException>(() => new XmlDefinedMessageIdToLevelMap(XDocument.Parse(
                "<Levels><MessageLevel MessageCode='1'>1</MessageLevel><MessageLevel MessageCode='1'>2</MessageLevel></Levels>")));
        }

        [Fact]
        public void StandardLoggerWritesTheMsgMLFileAndArchivesItWhenInitialisedAgain()
        {
            string dir = NewFolder();
            try
            {
                IMessageStore store = Store(dir);
                StandardLogger.Initialize("App", dir, store, Map());
                StandardLogger.Log(1, "x");
                StandardLogger.Log(2, "{y}");
                StandardLogger.Dispose();

                string msgMLFolder = Path.Combine(dir, "App", "MsgML");
                // The file holds Msg elements with no single root, so it is wrapped in <r> before
                // parsing.
                var msgs = XElement.Parse("<r>" + File.ReadAllText(Path.Combine(msgMLFolder, "App_MsgML.xml")) + "</r>").Elements("Msg").ToList();
                Assert.Equal(2, msgs.Count);
                Assert.Equal("Text one x", (string)msgs[0].Element("Text"));
                Assert.Equal("Error", (string)msgs[0].Element("Level"));
                Assert.Equal("2", (string)msgs[1].Attribute("number"));
                // Id 2 has no entry in the map and is written at Warning.
                Assert.Equal("Warning", (string)msgs[1].Element("Level"));
                // Only the end is checked. "{y}" is passed as an argument and appears as given.
                Assert.EndsWith("Text two {y}", (string)msgs[1].Element("Text"));

                // Initialising again moves the earlier file into Archive.
                StandardLogger.Initialize("App", dir, store, Map());
                StandardLogger.Dispose();
                Assert.Single(Directory.GetFiles(Path.Combine(msgMLFolder, "Archive")));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ControlledLogsThroughStandardLogger()
        {
            string dir = NewFolder();
            try
            {
                StandardLogger.Initialize("App", dir, Store(dir), Map());
                StandardLogger.StartLog("run");
                StandardLogger.Log(1, "a");
                StandardLogger.Log(2, "b");
                Assert.Equal(2, StandardLogger.LogsSnapShotAll()["run"].Count);
                // Only id 1 maps to Error, so one of the two messages counts.
                Assert.Equal(1, StandardLogger.LogSnapShotAllByErrorLevelCount(Level.Error)["run"]);

                Assert.Equal(LogControlReturn.SUCCEEDED, StandardLogger.StopLog("run"));
                StandardLogger.Log(1, "c");
                Assert.Equal(LogControlReturn.STOPPED, StandardLogger.LogsStatus()["run"]);
                // After the stop the message with "c" is not added, so the count stays 2.
                Assert.Equal(2, StandardLogger.LogsSnapShotAll()["run"].Count);

                Assert.Equal(LogControlReturn.SUCCEEDED, StandardLogger.ClearLog("run"));
                Assert.Empty(StandardLogger.LogsSnapShotAll()["run"]);
                Assert.Equal(LogControlReturn.SUCCEEDED, StandardLogger.DeleteLog("run"));
                // Deleting removes the log from the status list, so stopping it again reports
                // NO_SUCH_LOG.
                Assert.Empty(StandardLogger.LogsStatus());
                Assert.Equal(LogControlReturn.NO_SUCH_LOG, StandardLogger.StopLog("run"));
            }
            finally
            {
                // Disposed in finally, so the static logger is not left open for the next test.
                StandardLogger.Dispose();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void MissingFoldersAndEmptyNamesAreRejected()
        {
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

            Assert.Throws<DirectoryNotFoundException>(() => LogManager.Create(missing));
            // Neither the log manager nor the logger creates a missing folder.
            Assert.Throws<DirectoryNotFoundException>(() => StandardLogger.Initialize("App", missing, new MessageStore(), Map()));
            var ex = Assert.Throws<ArgumentException>(() => StandardLogger.Initialize("", Path.GetTempPath(), new MessageStore(), Map()));
            Assert.Contains("applicationName", ex.Message);
        }

        private static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            return dir;
        }

        private static IMessageStore Store(string dir)
        {
            string resources = Path.Combine(dir, "Resources");
            Directory.CreateDirectory(resources);
            using (var writer = new ResourceWriter(Path.Combine(resources, "Messages.resources")))
            {
                // Eight-digit keys for ids 1 and 2. Map() gives a level only to id 1.
                writer.AddResource("00000001", "Text one {0}");
                writer.AddResource("00000002", "Text two {0}");
            }
            var store = new MessageStore();
            store.AddResourceManager(ResourceManager.CreateFileBasedResourceManager("Messages", resources, null));
            return store;
        }

        private static IMessageIdToLevelMap Map()
        {
            return new XmlDefinedMessageIdToLevelMap(XDocument.Parse(
                "<Levels><MessageLevel MessageCode='00000001'>" + Level.Error.Value + "</MessageLevel></Levels>"));
        }

        private static string Format(ILayout layout, IMessageDescriptor message)
        {
            var writer = new StringWriter();
            layout.Format(writer, message);
            return writer.ToString();
        }
    }
}

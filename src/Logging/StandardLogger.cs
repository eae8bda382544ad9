using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using IXVIVEL.Messages;

namespace IXVIVEL.Logging
{
  /// <summary>
  /// The standard logging facility of IXVIVEL.
  /// </summary>
  public static class StandardLogger
  {
    #region Constants

    private const string MessageViewerListener    = "IXVIVEL.Logging.MessageViewerListener";
    private const string StreamListener           = "IXVIVEL.Logging.StreamListener";
    private const string UserActionListener       = "IXVIVEL.Logging.ControllableListener";
    private const string MsgMLDirectoryName       = "MsgML";
    private const string MsgMLFileName            = "{0}_MsgML.xml";
    private const string ArchiveDirectoryName     = "Archive";
    private const string ArchiveFileName          = "{0}-{1}_{2:00}_{3:00}-{4:00}{5:00}{6:00}.xml";
    #endregion

    #region Properties

    /// <summary>
    /// Gets a Boolean flag that indicates whether this instance is currently
    /// initialised.
    /// </summary>
    /// <value>
    /// <para>
    /// <see langword="true"/> if the instance is initialised;
    /// <see langword="false"/> otherwise.
    /// </para>
    /// </value>
    public static bool IsInitialised { get; private set; }

    /// <summary>
    /// Gets or sets a flag that indicates whether the Message Viewer should be
    /// ignored.
    /// </summary>
    /// <value>
    /// <see langword="true"/> if the message viewer is to be ignored;
    /// <see langword="false"/> otherwise.
    /// </value>
    public static bool IgnoreMessageViewer { get; set; }

    #region Levels

    /// <summary>
    /// Gets or sets the maximum level of messages being logged.
    /// </summary>
    /// <value>The maximum level of messages being logged.</value>
    public static Level MaximumLevel
    {
      get => s_Logger.MaximumLevel;
      set => s_Logger.MaximumLevel = value;
    }

    /// <summary>
    /// Gets or sets the minimum level of messages being logged.
    /// </summary>
    /// <value>The minimum level of messages being logged.</value>
    public static Level MinimumLevel
    {
      get => s_Logger.MinimumLevel;
      set => s_Logger.MinimumLevel = value;
    }
    #endregion
    #endregion
    #region Methods

    #region Utility

    private static void ArchiveExistingMsgMLFile(string filePath)
    {
      // The path must name an existing file; the caller checks this first, so the check here only
      // guards other callers.
      Validator.ValidateInputFilePath(filePath, "filePath");

      string DirectoryPath  = Path.Combine(Path.GetDirectoryName(filePath), ArchiveDirectoryName);
      string FileName       = Path.GetFileNameWithoutExtension(filePath);
      DateTime ArchiveDate  = DateTime.Now;

      // The archive name keeps the original base name and appends the local time to the second,
      // e.g. "App_MsgML" at 14:05:09 on 3 March 2024 gives "App_MsgML-2024_03_03-140509.xml"; two
      // archives within one second would collide.
      string sArchiveFileName = string.Format(
                               CultureInfo.InvariantCulture,
                               ArchiveFileName,
                               FileName,
                               ArchiveDate.Year, ArchiveDate.Month, ArchiveDate.Day,
                               ArchiveDate.Hour, ArchiveDate.Minute, ArchiveDate.Second);
      string ArchiveFilePath = Path.Combine(DirectoryPath, sArchiveFileName);

      if (!Directory.Exists(DirectoryPath))
      {
        Directory.CreateDirectory(DirectoryPath);
      }
      // 30 retries, with a 200 millisecond delay between each
      var Retries = 30;

      // The move is retried up to 30 times, 200 ms apart, so a file still held open by another
      // process has about six seconds to be released before the last exception is rethrown.
      while (Retries > 0)
      {
        try
        {
          File.Move(filePath, ArchiveFilePath);
          // Setting the counter to zero is what ends the loop after a successful move; the catch
          // path only reaches zero on the final failure.
          Retries   = 0;
        }
        catch (Exception e)
        {
          Thread.Sleep(200);
          Retries --;
          if (Retries == 0)
          {
            Console.WriteLine("Error: Failed trying to Archive Old Log - " + e.Message);
            // The rethrow preserves the original exception and stack, so Initialize fails rather
            // than starting a new log over an unarchived file.
            throw;
          }
        }
      }
    }
    #endregion

    /// <summary>
    /// Disposes the contents of this instance.
    /// </summary>
    public static void Dispose()
    {
      ((IDisposable)s_Logger).Dispose();

      // Clearing both levels after disposal leaves the shared logger without a range; Initialize
      // restores them.
      MinimumLevel  = null;
      MaximumLevel  = null;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="StandardLogger"/> class.
    /// </summary>
    /// <param name="applicationName">
    /// The name of the application.
    /// </param>
    /// <param name="directoryPath">
    /// The path to the directory in which the generated logfile is to be placed.
    /// </param>
    /// <exception cref="ArgumentException">
    /// <pr>applicationName</pr> is <see langword="null"/> or <see
    /// cref="string.Empty"/>.</exception>
    /// <exception cref="ArgumentException">
    /// <pr>directoryPath</pr> is <see langword="null"/> or <see
    /// cref="string.Empty"/>.</exception>
    /// <exception cref="System.IO.DirectoryNotFoundException">
    /// <pr>directoryPath</pr> does not exist.</exception>
    public static void Initialize(string applicationName, string directoryPath)
    {
      Validator.Validate(applicationName, false, "applicationName");
      Validator.ValidateInputDirectoryPath(
          directoryPath,
          "directoryPath");

      s_sApplicationName  = applicationName;
      s_sDirectoryPath    = directoryPath;

      // This overload leaves any message store and level map from an earlier call in place; if
      // none were ever set, only the explicit-level Log overload can be used.
      Initialize();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="StandardLogger"/> class.
    /// </summary>
    /// <param name="applicationName">
    /// The name of the application.
    /// </param>
    /// <param name="directoryPath">
    /// The path to the directory in which the generated logfile is to be placed.
    /// </param>
    /// <exception cref="ArgumentException">
    /// <pr>applicationName</pr> is <see langword="null"/> or <see
    /// cref="string.Empty"/>.</exception>
    /// <exception cref="ArgumentException">
    /// <pr>directoryPath</pr> is <see langword="null"/> or <see
    /// cref="string.Empty"/>.</exception>
    /// <exception cref="System.IO.DirectoryNotFoundException">
    /// <pr>directoryPath</pr> does not exist.</exception>
    /// <exception cref="ArgumentException">
    /// <pr>messageStore</pr> is <see langword="null"/>.</exception>
    /// <exception cref="ArgumentException">
    /// <pr>messageIdToLevelMap</pr> is <see langword="null"/>.</exception>
    public static void Initialize(string                applicationName,
                                  string                directoryPath,
                                  IMessageStore         messageStore,
                                  IMessageIdToLevelMap  messageIdToLevelMap)
    {
      Validator.Validate(applicationName, false, "applicationName");
      Validator.ValidateInputDirectoryPath(
          directoryPath,
          "directoryPath");
      Validator.Validate(messageStore, "messageStore");
      Validator.Validate(messageIdToLevelMap, "messageIdToLevelMap");

      s_sApplicationName      = applicationName;
      s_sDirectoryPath        = directoryPath;
      s_MessageStore          = messageStore;
      s_MessageIdToLevelMap   = messageIdToLevelMap;

      Initialize();
    }

    /// <summary>
    /// Order matters: the old log is archived before the stream listener is created on the same
    /// path, otherwise the new listener would write into or lock the previous run's file.
    /// </summary>
    private static void Initialize()
    {
      string  sMsgMLFilePath  = CalculateMsgMLFilePath();

      if (File.Exists(sMsgMLFilePath))
      {
        ArchiveExistingMsgMLFile(sMsgMLFilePath);
      }
      // IgnoreMessageViewer is read only here, so it must be set before Initialize to have any
      // effect.
      if (!IgnoreMessageViewer)
      {
        IListener MessageViewer = s_LogManager.GetListenerWithArguments(
                                      MessageViewerListener,
                                      s_sApplicationName);
        s_Logger.RegisterListener(MessageViewer);
      }

      IListener StreamWriter = s_LogManager.GetListenerWithArguments(
                                          StreamListener,
                                          sMsgMLFilePath,
                                          s_MsgMLLayout,
                                          s_sApplicationName);
      s_Logger.RegisterListener(StreamWriter);

      IListener ListenControl = s_LogManager.GetListenerWithArguments(
                                UserActionListener,
                                s_sApplicationName);
      s_Logger.RegisterListener(ListenControl);

      // Every Initialize resets the logged range to Debug through Error, discarding any levels set
      // earlier.
      s_Logger.MaximumLevel  = Level.Error;
      s_Logger.MinimumLevel  = Level.Debug;
      // IsInitialised is set last, so if archiving or listener creation throws, logging calls keep
      // failing with the not-initialised exception.
      IsInitialised          = true;
    }

    /// <summary>
    /// Calculate the path to the output file.
    /// </summary>
    /// <returns>The path to the output file.</returns>
    private static string CalculateMsgMLFilePath()
    {
      // The application name is used both as a folder and in the file name, e.g.
      // "Dir\App\MsgML\App_MsgML.xml".
      Debug.Assert(!string.IsNullOrEmpty(s_sDirectoryPath));

      string  sFolderPath;
      string  sFileName = string.Format(
                          CultureInfo.InvariantCulture,
                          MsgMLFileName,
                          s_sApplicationName);

      sFolderPath = Path.Combine(s_sDirectoryPath, s_sApplicationName);
      sFolderPath = Path.Combine(sFolderPath,      MsgMLDirectoryName);
      sFolderPath = Path.Combine(sFolderPath,      sFileName);

      return sFolderPath;
    }

    #region Logging

    /// <summary>
    /// Log a message to the output file.
    /// </summary>
    /// <param name="messageId">The id of the message being logged.</param>
    /// <param name="messageArgs">
    /// An array of objects to be used in the formatting of the log message.
    /// </param>
    /// <exception cref="InvalidOperationException">
    /// An attempt was made to log a message when the logger was yet to be
    /// initialised.
    /// </exception>
    /// <exception cref="InvalidOperationException">
    /// <pr>messageStore</pr> and <pr>messageIdToLevelMap</pr> have yet to be
    /// assigned.
    /// </exception>
    public static void Log(int messageId, params object[] messageArgs)
    {
      Log(messageId, null, messageArgs);
    }

    /// <summary>
    /// Log a message to the output file.
    /// </summary>
    /// <param name="messageId">The id of the message being logged.</param>
    /// <param name="messageArgs">
    /// An array of objects to be used in the formatting of the log message.
    /// </param>
    /// <exception cref="InvalidOperationException">
    /// An attempt was made to log a message when the logger was yet to be
    /// initialised.
    /// </exception>
    /// <exception cref="InvalidOperationException">
    /// <pr>messageStore</pr> and <pr>messageIdToLevelMap</pr> have yet to be
    /// assigned.
    /// </exception>
    /// <exception cref="System.Collections.Generic.KeyNotFoundException">
    /// There is no message matching the id <pr>messageId</pr>.
    /// </exception>
    /// <exception cref="System.Collections.Generic.KeyNotFoundException">
    /// There is no logging level corresponding to the id <pr>messageId</pr>.
    /// </exception>
    public static void Log(string messageId, params object[] messageArgs)
    {
      Log(messageId, null, messageArgs);
    }

    /// <summary>
    /// Log a message to the output file.
    /// </summary>
    /// <param name="messageId">The id of the message being logged.</param>
    /// <param name="exception">
    /// The exception object, if any, associated with the message being logged.
    /// </param>
    /// <param name="messageArgs">
    /// An array of objects to be used in the formatting of the log message.
    /// </param>
    /// <exception cref="InvalidOperationException">
    /// An attempt was made to log a message when the logger was yet to be
    /// initialised.
    /// </exception>
    /// <exception cref="InvalidOperationException">
    /// <pr>messageStore</pr> and <pr>messageIdToLevelMap</pr> have yet to be
    /// assigned.
    /// </exception>
    /// <exception cref="System.Collections.Generic.KeyNotFoundException">
    /// There is no message matching the id <pr>messageId</pr>.
    /// </exception>
    /// <exception cref="System.Collections.Generic.KeyNotFoundException">
    /// There is no logging level corresponding to the id <pr>messageId</pr>.
    /// </exception>
    public static void Log(int        messageId,
                           Exception  exception,
                           params object[] messageArgs)
    {
      ValidateState(true);

      // The id is converted with invariant culture so the same integer always yields the same key
      // text.
      string  sMessageId  = messageId.ToString(CultureInfo.InvariantCulture);
      string  sMessage    = s_MessageStore.GetMessage(
                            messageId,
                            CultureInfo.CurrentUICulture);

      Level   level;

      // An id with a message but no mapped level is not an error to the caller: it is logged as a
      // warning instead.
      try
      {
        level = s_MessageIdToLevelMap.GetLevel(messageId);
      }
      catch (Exception Ex)
      {
        LogWarning(exception, messageArgs, sMessageId, sMessage, Ex);
        return;
      }

      Log(sMessageId, level, sMessage, exception, messageArgs);
    }

    /// <summary>
    /// Log the message as a warning, prefixed with the reason why its level
    /// could not be determined.
    /// </summary>
    /// <param name="exception">
    /// The exception object, if any, associated with the message being logged.
    /// </param>
    /// <param name="messageArgs">
    /// An array of objects to be used in the formatting of the log message.
    /// </param>
    /// <param name="sMessageId">The id of the message being logged.</param>
    /// <param name="sMessage">The message text.</param>
    /// <param name="Ex">The exception raised while looking up the level.</param>
    private static void LogWarning(Exception  exception,
                                   object[]   messageArgs,
                                   string     sMessageId,
                                   string     sMessage,
                                   Exception  Ex)
    {
      // The arguments are formatted here because the warning text is passed on with no
      // argument array; a null array is treated as no arguments.
      string  sFormattedMessage = string.Format(sMessage, messageArgs ?? new object[0]);
      string  sWarning          = string.Format(
                                  "{0}{1}{2}",
                                  Ex.Message,
                                  Environment.NewLine,
                                  sFormattedMessage);

      // The lookup failure text comes first, then the formatted message, all at Warning level.
      Log(sMessageId, Level.Warning, sWarning, exception, null);
    }

    /// <summary>
    /// Log a message to the output file.
    /// </summary>
    /// <param name="messageId">The id of the message being logged.</param>
    /// <param name="exception">
    /// The exception object, if any, associated with the message being logged.
    /// </param>
    /// <param name="messageArgs">
    /// An array of objects to be used in the formatting of the log message.
    /// </param>
    /// <exception cref="InvalidOperationException">
    /// An attempt was made to log a message when the logger was yet to be
    /// initialised.
    /// </exception>
    /// <exception cref="InvalidOperationException">
    /// <pr>messageStore</pr> and <pr>messageIdToLevelMap</pr> have yet to be
    /// assigned.
    /// </exception>
    /// <exception cref="System.Collections.Generic.KeyNotFoundException">
    /// There is no message matching the id <pr>messageId</pr>.
    /// </exception>
    /// <exception cref="System.Collections.Generic.KeyNotFoundException">
    /// There is no logging level corresponding to the id <pr>messageId</pr>.
    /// </exception>
    public static void Log(string     messageId,
                           Exception  exception,
                           params object[] messageArgs)
    {
      ValidateState(true);

      string  sMessage    = s_MessageStore.GetMessage(
                            messageId,
                            CultureInfo.CurrentUICulture);

      Level   level;

      try
      {
        level = s_MessageIdToLevelMap.GetLevel(messageId);
      }
      catch (Exception e)
      {
        LogWarning(exception, messageArgs, messageId, sMessage, e);
        return;
      }

      Log(messageId, level, sMessage, exception, messageArgs);
    }

    /// <summary>
    /// Log a message to the output file.
    /// </summary>
    /// <param name="messageId">The id of the message being logged.</param>
    /// <param name="level">The level of logging for this message.</param>
    /// <param name="message">The message text.</param>
    /// <param name="exception">
    /// The exception object, if any, associated with the message being logged.
    /// </param>
    /// <param name="messageArgs">
    /// An array of objects to be used in the formatting of the log message.
    /// </param>
    /// <exception cref="InvalidOperationException">
    /// An attempt was made to log a message when the logger was yet to be
    /// initialised.
    /// </exception>
    /// <exception cref="ArgumentException">
    /// <pr>messageId</pr> is <see langword="null"/> or <see
    /// cref="string.Empty"/>.
    /// </exception>
    /// <exception cref="ArgumentException"><pr>level</pr> is <see
    /// langword="null"/>.
    /// </exception>
    /// <exception cref="ArgumentException">
    /// <pr>message</pr> is <see langword="null"/> or <see cref="string.Empty"/>.
    /// </exception>
    public static void Log(string    messageId,
                           Level     level,
                           string    message,
                           Exception exception,
                           params object[] messageArgs)
    {
      // Only initialisation is required here, because the level and message are supplied directly
      // rather than looked up.
      ValidateState(false);

      Validator.Validate(messageId, false, "messageId");
      Validator.Validate(level, "level");
      Validator.Validate(message, false, "message");

      s_Logger.Log(
                 s_Logger.CreateMessageDescriptorWithValues(
                                                 messageId, level,
                                                 message,
                                                 messageArgs,
                                                 exception));
    }

    /// <summary>
    /// Validate the state of the instance, checking that it has been initialised
    /// and, optionally, that it is ready to process message logging requests.
    /// </summary>
    /// <param name="messageStoreAndMessageIdToLevelMapMustBeSet">
    /// <see langword="true"/> if the instance is to be checked for sufficient
    /// state to process message logging requests; <see langword="false"/>
    /// otherwise.
    /// </param>
    /// <exception cref="InvalidOperationException">
    /// An attempt was made to log a message when the logger was yet to be
    /// initialised.
    /// </exception>
    /// <exception cref="InvalidOperationException">
    /// <pr>messageStore</pr> and <pr>messageIdToLevelMap</pr> have yet to be
    /// assigned.
    /// </exception>
    private static void ValidateState(bool messageStoreAndMessageIdToLevelMapMustBeSet)
    {
      if (!IsInitialised)
      {
        throw new StandardLoggerNotInitializedException();
      }
      if (messageStoreAndMessageIdToLevelMapMustBeSet)
      {
        // Either missing collaborator is enough to refuse the request.
        if ((s_MessageStore == null) ||
           (s_MessageIdToLevelMap == null))
        {
          throw new InvalidOperationException(
                    Properties.Resources.MessageStoreOrMessageIdToLevelMapNotSet);
        }
      }
    }
    #endregion

    #region Log Control

    /// <summary>
    /// Starts logging on all listener logs if it is not already enabled.
    /// </summary>
    public static void StartLog(string logName)
    {
      ((IListenerControl)s_Logger).StartListenerLog(logName);
    }

    /// <summary>
    /// Stops all listener logs if enabled.
    /// </summary>
    public static void StopLogs()
    {
      ((IListenerControl)s_Logger).StopListenerLogs();
    }

    /// <summary>
    /// Stops the specified listener log.
    /// </summary>
    /// <param name="logName">
    /// The name of the listener log to be stopped as defined in log configuration file
    /// or "All" to stop all listener logs. Stopping a log will also prevent 
    /// logs of the same name from starting (active).
    /// </param>
    /// <returns>
    /// <para>
    /// The control return information; if the supplied <pr>logName</pr> does not match a
    /// predefined log name, a return of <see cref="LogControllerExceptionReturn.NoSuchLog"/>
    /// is supplied.
    /// </para>
    /// <para>
    /// <see cref="LogControlReturn"/>
    /// </para>
    /// </returns>
    public static LogControlReturn StopLog(string logName)
    {
      return ((IListenerControl)s_Logger).StopListenerLog(logName);
    }

    /// <summary>
    /// Clears (removes) all entries from all listener log queues.
    /// </summary>
    public static void ClearLogs()
    {
      ((IListenerControl)s_Logger).ClearListenerLogs();
    }

    /// <summary>
    /// Clears (removes) all entries from the specified listener log queue.
    /// </summary>
    /// <param name="logName">
    /// The listener log queue to clear;
    /// if the supplied <pr>logName</pr> does not match a
    /// predefined log name, a return of <see cref="LogControllerExceptionReturn.NoSuchLog"/>
    /// is supplied.
    /// </param>
    /// <returns>
    /// <para>
    /// The control return information; if the supplied <pr>logName</pr> does not match a
    /// predefined log name, a return of <see cref="LogControllerExceptionReturn.NoSuchLog"/>
    /// is supplied.
    /// </para>
    /// <para>
    /// <see cref="LogControlReturn"/>
    /// </para>
    /// </returns>
    public static LogControlReturn ClearLog(string logName)
    {
      return ((IListenerControl)s_Logger).ClearListenerLog(logName);
    }

    /// <summary>
    /// Remove the specified LOG and all log entries from the queue.
    /// If logging for this log is active, the entry will be re-created
    /// if logging is enabled.
    /// </summary>
    /// <returns>
    /// <para>
    /// The control return information; if the supplied <pr>logName</pr> does not match a
    /// predefined log name, a return of <see cref="LogControllerExceptionReturn.NoSuchLog"/>
    /// is supplied.
    /// </para>
    /// <para>
    /// <see cref="LogControlReturn"/>
    /// </para>
    /// </returns>
    public static LogControlReturn DeleteLog(string logName)
    {
      return ((IListenerControl)s_Logger).DeleteListenerLog(logName);
    }

    /// <summary>
    /// <para>
    /// Get the status of all logs in the queue. A list of logs
    /// and the status is returned, if the queue is empty an
    /// empty list is supplied.
    /// </para>
    /// </summary>
    /// <returns>
    /// A list of <see cref="LogControlReturn"/>
    /// with their current status.
    /// </returns>
    public static IDictionary<string,LogControlReturn> LogsStatus()
    {
      return ((IListenerControl)s_Logger).ListenerLogsStatus();
    }

    /// <summary>
    /// <para>
    /// Gets a snap shot of all messages in the queue.
    /// If no messages are present an empty dictionary is returned.
    /// </para>
    /// </summary>
    /// <returns>An empty (no messages) or a message log snap shot</returns>
    public static IDictionary<string,IList<IMessageDescriptor>> LogsSnapShotAll()
    {
      return ((IListenerControl)s_Logger).ListenerLogSnapShotAll();
    }

    /// <summary>
    /// <para>
    /// Gets a snap shot of the counts of messages in the queue,
    /// By Error Level and by Log (ListenerLogName)
    /// If no log is present an empty dictionary is returned.
    /// If the specified log is not present in the queue a result with 
    /// 0 count is returned for this log.
    /// </para>
    /// </summary>
    /// <returns>An empty (no messages) or a message log snap shot</returns>
    public static IDictionary<string,int> LogSnapShotAllByErrorLevelCount(Level errorLevel)
    {
      return ((IListenerControl)s_Logger).ListenerLogSnapShotAllByErrorLevelCount(errorLevel);
    }
    #endregion

    #endregion
    #region Member Data

    private static readonly ILogManager   s_LogManager      = LogManager.Create();
    private static readonly ILogger       s_Logger          = s_LogManager.GetLogger();
    private static readonly ILayout       s_MsgMLLayout     = new MsgMLLayout();

    private static string                 s_sApplicationName;
    private static string                 s_sDirectoryPath;
    private static IMessageStore          s_MessageStore;
    private static IMessageIdToLevelMap   s_MessageIdToLevelMap;
    #endregion
  }
}

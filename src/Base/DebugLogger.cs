/*
 * Logs text to a file: the constructor creates or empties it, and each entry reopens it for
 * appending and closes it again.
 */
using System;
using System.IO;
using IXVIVEL.Base;
namespace IXVIVEL.Base
{
	public class DebugLogger
	{

		private StreamWriter mLogFile;
		private String mLogFileName;

		public DebugLogger(String fileName)
		{
			mLogFileName = fileName;
			mLogFile = File.CreateText(fileName);
			mLogFile.Close();
		}

		public void Log(String text)
		{
			// Null or empty text writes nothing.
			if (text == null || text == "")
				return;
			mLogFile = File.AppendText(
			 mLogFileName);
			mLogFile.Write(text + "\n");
			mLogFile.Close();
		}

	}
}

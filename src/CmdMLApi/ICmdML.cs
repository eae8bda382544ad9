using System.Collections.Generic;

namespace IXVIVEL.CmdMLApi
{
    /// <summary>
    /// The options of one tool in a CmdML document.
    /// </summary>
    public interface ICmdML
    {
        string FileName { get; set; }

        string ToolName { get; }

        IDictionary<string, string> GetOptions();

        void AddOption(string name, string value);

        void RemoveOption(string name);

        void ChangeOptionValue(string name, string newValue);

        void Clear();

        bool OptionExists(string name);

        string GetOptionValue(string name);
    }
}

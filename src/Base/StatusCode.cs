/*
 * Carries the outcome of an operation: a success flag, an error code and a set of named string
 * values. New instances start successful with an empty code. Entries are created only through
 * AddData; the indexer then reads or overwrites existing names and throws
 * NonExistingDataValueException for any other. DataNames, DataValues and the enumerator all walk
 * the dictionary's key order, so they list entries in matching order while the data is unchanged.
 */
using System;
using System.Collections.Generic;

namespace IXVIVEL.Base
{
    [Serializable]
    public class StatusCode
    {
        public bool Successful
        {
            get { return mSuccessful; }
            set { mSuccessful = value; }
        }

        public string ErrorCode
        {
            get { return mErrorCode; }
            set { mErrorCode = value; }
        }

        /// <summary>
        /// Inserts the pair or overwrites the value of an existing name, so adding "x" twice keeps
        /// one entry with the last value.
        /// </summary>
        public void AddData(string dataName, string dataValue)
        {
            if (Data.ContainsKey(dataName))
                Data[dataName] = dataValue;
            else
                Data.Add(dataName, dataValue);
        }

        public string[] DataNames
        {
            get
            {
                string[] ret = new string[Data.Count];
                Dictionary<string, string>.KeyCollection Keys = Data.Keys;
                int i = 0;
                foreach (string Key in Keys)
                {
                    ret[i] = Key;
                    i++;
                }
                return ret;
            }
        }

        public string[] DataValues
        {
            get
            {
                string[] ret = new string[Data.Count];
                Dictionary<string, string>.KeyCollection Keys = Data.Keys;
                int i = 0;
                foreach (string Key in Keys)
                {
                    ret[i] = Data[Key];
                    i++;
                }
                return ret;
            }
        }

        /// <summary>
        /// Yields values, not names, which lets foreach run directly over a StatusCode.
        /// </summary>
        public IEnumerator<string> GetEnumerator()
        {
            Dictionary<string, string>.KeyCollection Keys = Data.Keys;
            foreach (string DataName in Keys)
                yield return Data[DataName];
        }

        /// <summary>
        /// Setting an unknown name throws rather than adding it, so new entries must go through
        /// AddData.
        /// </summary>
        public string this[string name]
        {
            get
            {
                String value;
                if (!Data.TryGetValue(name, out value))
                {
                    NonExistingDataValueException e = new NonExistingDataValueException();
                    throw e;
                }
                else
                    return value;
            }
            set
            {
                if (!Data.ContainsKey(name))
                {
                    NonExistingDataValueException e = new NonExistingDataValueException();
                    throw e;
                }
                else
                    Data[name] = value;
            }
        }

        /// <summary>
        /// Leaves Successful and ErrorCode untouched.
        /// </summary>
        public void Clear()
        {
            Data.Clear();
        }

        private bool mSuccessful = true;

        private string mErrorCode = "";
        private Dictionary<string, string> Data = new Dictionary<string, string>();
    }
}

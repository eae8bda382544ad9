/*
 * Sorts element names into platform and standard instruments by prefix: a name is platform when it
 * starts with any key of a fixed table filled in the constructor, and standard exactly when it is
 * not.
 */
using System.Collections.Generic;

namespace IXVIVEL.XidML
{
    internal class InstrumentInformation
    {
        /// <summary>
        /// Only the keys are read; the mapped values are not used by this class.
        /// </summary>
        private readonly Dictionary<string, string> PlatformInstrumentList;

        public InstrumentInformation()
        {
            PlatformInstrumentList = new Dictionary<string, string>();
            PlatformInstrumentList.Add("X-DAU-1.", "X-DAU-1.");
            PlatformInstrumentList.Add("X-PC-1", "X-PC-1");
            PlatformInstrumentList.Add("X-Module-On-Board-Recorder-1", "X-On-Board-Recorder-1");
        }

        public bool IsPlatformInstrument(string elementName)
        {
            bool isPlatformInstrument = false;

            Dictionary<string, string>.KeyCollection keys = PlatformInstrumentList.Keys;

            // Prefix test against each key, stopping at the first hit, so 'X-PC-12' matches
            // 'X-PC-1'; a null name throws.
            foreach (string key in keys)
            {
                if (elementName.StartsWith(key))
                {
                    isPlatformInstrument = true;
                    break;
                }
            }


            return isPlatformInstrument;
        }

        public bool IsStandardInstrument(string elementName)
        {
            return(!IsPlatformInstrument(elementName));
        }




    }
}

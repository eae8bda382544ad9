/*
 * Base record for one change to XidML data, carrying a change type, old and new values, and a
 * growing list of the schema XPath locations affected.
 */
using System;
using System.Collections.Generic;


namespace IXVIVEL.XidML
{
    public class XidMLChangedInfo
    {
        public XidMLChangedInfo()
        {
            SchemaXPathLocationList = new List<string>();
        }
        public XidMLDataChangeType DataChangeType { get; private set; }
        
        public List<string> SchemaXPathLocationList { get;  }
        public string OldValue { get; set; }
        public string NewValue { get; set; }
        public void SetDataChangeType(XidMLDataChangeType dataChangeType)
        {
            DataChangeType = dataChangeType;
        }
        public void StoreChangeLocationXPath(string xPathLocation)
        {
            // Null locations are refused; duplicates and the order of calls are kept as given.
            if(xPathLocation == null)
                throw new ArgumentNullException("xPathLocation");
            SchemaXPathLocationList.Add(xPathLocation);
        }
    }
}

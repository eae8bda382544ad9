using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System;

namespace IXVIVEL.Common.DataTypes
{
    /// <summary>
    /// A dictionary that keeps a second map from each key to its insertion position, so that Keys,
    /// Values, enumeration and CopyTo all yield entries in the order Add was called, while lookups
    /// by key still use the hash map. Keys follow the equality rules of the default comparer for K,
    /// and null keys are rejected by the underlying dictionaries.
    /// </summary>
    public class OrderedDictionary<K, T> : IDictionary<K, T>
    {
        internal readonly Dictionary<K, T> _values = new Dictionary<K, T>();
        internal readonly Dictionary<K, int> _order = new Dictionary<K, int>();
        /// <summary>
        /// Positions grow one per Add and are never reused after a Remove, so gaps are harmless:
        /// Keys sorts by position rather than indexing by it. After 2^31 adds without Clear the int
        /// wraps negative, since the project's default is unchecked arithmetic, and new keys would
        /// then sort ahead of older ones.
        /// </summary>
        internal int _lastEntryOrder;

        public T this[K key]
        {
            get { return _values[key]; }
            // The setter records a position in _order for a new key, so a key assigned through
            // the indexer appears in Keys, Values and enumeration like one added through Add;
            // assigning an existing key keeps its first position.
            set
            {
                if (!_values.ContainsKey(key))
                    _order.Add(key, _lastEntryOrder++);
                _values[key] = value;
            }
        }

        public ICollection<K> Keys
        {
            get
            {
                // Keys is rebuilt and sorted on each read, costing O(n log n), and the returned
                // list is a detached copy: changing it doesn't change the dictionary, and changing
                // the dictionary doesn't change a list already returned. Keys added through Add or
                // the indexer appear here.
                return
                    _order.OrderBy(e => e.Value)
                          .Select(p => p.Key)
                          .ToList();
            }
        }

        public ICollection<T> Values
        {
            // Values follows the insertion order of Keys, not the internal hash order of _values.
            // It is also a detached copy built on each read.
            get { return Keys.Select(key => _values[key]).ToList(); }
        }

        public int Count
        {
            // Count comes from _values, which holds the same keys as _order, so it matches the
            // number of Keys.
            get { return _values.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public void Add(K key, T value)
        {
            _values.Add(key, value);
            // _values.Add runs first and throws on a duplicate key, so _order is never touched for
            // a key already present and the two dictionaries stay in step. For example, adding
            // "a", "b", "c" gives positions 0, 1, 2; removing "b" and adding "d" gives "d"
            // position 3, so Keys reads a, c, d.
            _order.Add(key, _lastEntryOrder++);
        }

        public void Add(KeyValuePair<K, T> item)
        {
            Add(item.Key, item.Value);
        }

        public void Clear()
        {
            _values.Clear();
            _order.Clear();
            // Resetting the counter is only sound because both dictionaries are emptied first;
            // resetting it with entries left behind would give new keys positions that clash with
            // old ones.
            _lastEntryOrder = 0;
        }

        public bool Contains(KeyValuePair<K, T> item)
        {
            // This checks both the key and the value, using the default equality comparer of T for
            // the value.
            return _values.Contains(item);
        }

        public bool ContainsKey(K key)
        {
            return _values.ContainsKey(key);
        }

        public void CopyTo(KeyValuePair<K, T>[] array, int arrayIndex)
        {
            // This walks the ordered enumerator, so the array receives pairs in insertion order.
            // The bounds and null checks come only from the array itself: a short array throws
            // IndexOutOfRangeException after some elements have already been written.
            foreach (var item in this)
            {
                array[arrayIndex++] = item;
            }
        }

        public IEnumerator<KeyValuePair<K, T>> GetEnumerator()
        {
            return GetOrderedEnumerator();
        }

        private IEnumerator<KeyValuePair<K, T>> GetOrderedEnumerator()
        {
            // Enumeration scans _values linearly for each key with Single, so a full pass costs
            // O(n²) lookups; Single also throws if more than one stored key compares equal by
            // Equals, which a plain Dictionary can't hold under its default comparer.
            return Keys.Select(key => _values.Single(kv => kv.Key.Equals(key))).GetEnumerator();
        }

        public bool Remove(K key)
        {
            _values.Remove(key);
            // The result reports removal from _order alone, while _values is cleared regardless.
            // Both dictionaries stay in step through Add and the indexer, so the two removals
            // agree.
            return _order.Remove(key);
        }

        public bool Remove(KeyValuePair<K, T> item)
        {
            // Only the key is used, so the pair is removed even when item.Value differs from the
            // stored value, unlike Contains, which compares both key and value.
            return Remove(item.Key);
        }

        public bool TryGetValue(K key, out T value)
        {
            // Lookups go straight to the hash map and don't depend on insertion order.
            return _values.TryGetValue(key, out value);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetOrderedEnumerator();
        }
    }

    /// <summary>
    /// engineering unit type for ARINC429 SDI values
    /// </summary>
    [Serializable]
    public enum ARINC429SDIValues
    {
        /// <summary>
        /// Binary 00 for ARINC429 SDI value
        /// </summary>
        SDI_00,

        /// <summary>
        /// Binary 01 for ARINC429 SDI value
        /// </summary>
        SDI_01,

        /// <summary>
        /// Binary 10 for ARINC429 SDI value
        /// </summary>
        SDI_10,

        /// <summary>
        /// Binary 11 for ARINC429 SDI value
        /// </summary>
        SDI_11,

        /// <summary>
        /// Depending on line defined by user
        /// </summary>
        LineDependent
    }
    /// <summary>
    /// engineering unit type for ARINC429 SSM values
    /// </summary>
    [Serializable]
    public enum ARINC429SSMValues
    {
        /// <summary>
        /// Best Computer Value
        /// </summary>
        SSM_00,

        /// <summary>
        /// Transmission Test
        /// </summary>
        SSM_01,

        /// <summary>
        /// Special Function Ack, Normal or Special OS
        /// </summary>
        SSM_10,

        /// <summary>
        /// Normal Ops (+)
        /// </summary>
        SSM_11,
    }

    /// <summary>
    /// engineering unit type for CAN bus identifier types
    /// </summary>
    [Guid("bb0b94f3-0a25-4a06-a01c-2da361f1f149")]
    [ComVisible(true)]
    public enum CANBusIdentifierTypes
    {
        /// <summary>
        /// 2.0A
        /// </summary>
        Type2_0A,

        /// <summary>
        /// 2.0B
        /// </summary>
        Type20B,
    }

    /// <summary>
    /// engineering unit type for the direction of a channel
    /// </summary>
    [Serializable]
    public enum ChannelDirection
    {
        /// <summary>
        /// Input
        /// </summary>
        Input,

        /// <summary>
        /// Output
        /// </summary>
        Output,

        /// <summary>
        /// Input and Output
        /// </summary>
        Bidirectional
    }

    /// <summary>
    /// engineering unit type for IRIG106 Ch10 time format options
    /// </summary>
    public enum Chapter10TimeFormat1
    {
        /// <summary>
        /// IRIG-B
        /// </summary>
        IRIG_B,

        /// <summary>
        /// IRIG-A
        /// </summary>
        IRIG_A,

        /// <summary>
        /// IRIG-G
        /// </summary>
        IRIG_G,

        /// <summary>
        /// Real-time clock
        /// </summary>
        RealTimeClock,

        /// <summary>
        /// UTC time from GPS
        /// </summary>
        UtcTimeFromGps,

        /// <summary>
        /// Native GPS time
        /// </summary>
        NativeGpsTime,

        /// <summary>
        /// None
        /// </summary>
        None
    }

    /// <summary>
    /// engineering unit type for IRIG106 Ch10 time format options
    /// </summary>
    public enum Chapter10TimeFormat2
    {
        /// <summary>
        /// NTP V3
        /// </summary>
        NTP_V3,

        /// <summary>
        /// IEEE 1588-2002
        /// </summary>
        IEEE_1588_2002,

        /// <summary>
        /// IEEE 1588-2008
        /// </summary>
        IEEE_1588_2008
    }

    /// <summary>
    /// Data format
    /// </summary>
    [Serializable]
    public enum DataFormat
    {
        /// <summary>
        /// OffsetBinary values
        /// </summary>
        OffsetBinary,

        /// <summary>
        /// SignedMagnitude values
        /// </summary>
        SignedMagnitude,

        /// <summary>
        /// TwosComplement values
        /// </summary>
        TwosComplement,

        /// <summary>
        /// BinaryCodedDecimal values
        /// </summary>
        BinaryCodedDecimal,

        /// <summary>
        /// BitVector values
        /// </summary>
        BitVector,

        /// <summary>
        /// BitStream values
        /// </summary>
        BitStream,

        /// <summary>
        /// IEEE754 float value single precision
        /// </summary>
        IEEE754FloatSingle,

        /// <summary>
        /// IEEE754 float value double precision
        /// </summary>
        IEEE754FloatDouble,

        /// <summary>
        /// ASCII 7 string value
        /// </summary>
        ASCII7,

        /// <summary>
        /// ASCII 8 string value
        /// </summary>
        ASCII8,

        /// <summary>
        /// Unicode string value
        /// </summary>
        Unicode,

        /// <summary>
        /// User defined format, defined by DataTypeContext
        /// </summary>
        UserFormat,

        /// <summary>
        /// String value (the default data format of an XdefML parameter definition)
        /// </summary>
        String
    }

    /// <summary>
    /// engineering unit type for DirectionValues
    /// </summary>
    [Serializable]
    public enum Direction
    {
        /// <summary>
        /// Plus Direction
        /// </summary>
        Plus,

        /// <summary>
        /// Minus Direction
        /// </summary>
        Minus,

        /// <summary>
        /// Up Direction
        /// </summary>
        Up,

        /// <summary>
        /// Down Direction
        /// </summary>
        Down,

        /// <summary>
        /// North Direction
        /// </summary>
        North,

        /// <summary>
        /// South Direction
        /// </summary>
        South,

        /// <summary>
        /// East Direction
        /// </summary>
        East,

        /// <summary>
        /// West Direction
        /// </summary>
        West,

        /// <summary>
        /// Right Direction
        /// </summary>
        Right,

        /// <summary>
        /// Left Direction
        /// </summary>
        Left,

        /// <summary>
        /// From Direction
        /// </summary>
        From,

        /// <summary>
        /// Above Direction
        /// </summary>
        Above,

        /// <summary>
        /// Below Direction
        /// </summary>
        Below,
    }

    /// <summary>
    /// engineering unit type for first transmitted bit values
    /// </summary>
    [Guid("797A4D5F-E818-446b-A783-D66DD7969A00")]
    [ComVisible(true)]
    public enum FirstTransmittedBitValues
    {
        /// <summary>
        /// Most significant bit
        /// </summary>
        MSB,

        /// <summary>
        /// Least significant bit
        /// </summary>
        LSB,
    }

    /// <summary>
    /// engineering unit type for frame and word units
    /// </summary>
    [Guid("64D3A535-B0DC-4c8d-8E46-0F48AE5B77EB")]
    [ComVisible(true)]
    public enum FrameWordUnits
    {
        /// <summary>
        /// Bits
        /// </summary>
        Bits,

        /// <summary>
        /// Words
        /// </summary>
        Words
    }

    /// <summary>
    /// engineering unit type for half or full hand-shaking values
    /// </summary>
    [Guid("84832C3C-0C77-45a5-BCE0-BAF8A214DACB")]
    [ComVisible(true)]
    public enum HandShakingValues
    {
        /// <summary>
        /// Half hand shaking
        /// </summary>
        Half,

        /// <summary>
        /// Full hand shaking
        /// </summary>
        Full
    }

    /// <summary>
    /// engineering unit type for impedance type
    /// </summary>
    [Guid("085E8D3A-F02B-44c2-B755-9257F0C4B7D4")]
    [ComVisible(true)]
    public enum ImpedanceValues
    {
        /// <summary>
        /// High impedance
        /// </summary>
        High,

        /// <summary>
        /// Low impedance
        /// </summary>
        Low
    }

    /// <summary>
    /// engineering unit type for PCM stream clock pulse shape
    /// </summary>
    [Guid("D00FB094-A328-4d07-972F-A1514AB4C45A")]
    [ComVisible(true)]
    public enum InputSignalPulseShapeValues
    {
        /// <summary>
        /// Rectangle signal
        /// </summary>
        Rectangle,

        /// <summary>
        /// Bessel signal
        /// </summary>
        Bessel,

        /// <summary>
        /// Root Raised cosine signal
        /// </summary>
        RootRaisedCosine
    }

    /// <summary>
    /// engineering unit type for PCM input source
    /// </summary>
    [Guid("9F517560-0BE7-4a3d-85DE-385F3B64AF50")]
    [ComVisible(true)]
    public enum InputSource
    {
        /// <summary>
        /// TTL
        /// </summary>
        TTL,

        /// <summary>
        /// Bit-Sync signal
        /// </summary>
        BitSync,

        /// <summary>
        /// RS-422 Signal
        /// </summary>
        RS_422,

        /// <summary>
        /// PCM LoopBack Test
        /// </summary>
        PCM_LoopBack_Test,
    }

    /// <summary>
    /// engineering unit type for Justification values
    /// </summary>
    [Guid("3FB43F6E-F527-4984-890D-A44C10B8110D")]
    [ComVisible(true)]
    public enum JustificationValues
    {
        /// <summary>
        /// Left Justification
        /// </summary>
        Left,

        /// <summary>
        /// Right Justification
        /// </summary>
        Right
    }

    /// <summary>
    /// engineering unit type for MILSTD 1553 Bus Values
    /// </summary>
    [Serializable]
    public enum MILSTD1553BusValues
    {
        /// <summary>
        /// MILSTD1553BusValues A
        /// </summary>
        A,

        /// <summary>
        /// MILSTD1553BusValues B
        /// </summary>
        B,

        /// <summary>
        /// MILSTD1553BusValues Both
        /// </summary>
        Both
    }

    /// <summary>
    /// engineering unit type for MILSTD 1553 Mode Code Values
    /// </summary>
    [Serializable]
    public enum MILSTD1553ModeCodeValues
    {
        /// <summary>
        /// MILSTD1553ModeCodeValues Value 0
        /// </summary>
        ModeCode_0,

        /// <summary>
        /// MILSTD1553ModeCodeValues Value 1
        /// </summary>
        ModeCode_1,

        /// <summary>
        /// MILSTD1553ModeCodeValues Value 2
        /// </summary>
        ModeCode_2,

        /// <summary>
        /// MILSTD1553ModeCodeValues Value 3
        /// </summary>
        ModeCode_3,

        /// <summary>
        /// MILSTD1553ModeCodeValues Value 4
        /// </summary>
        ModeCode_4,

        /// <summary>
        /// MILSTD1553ModeCodeValues Value 5
        /// </summary>
        ModeCode_5,

        /// <summary>
        /// MILSTD1553ModeCodeValues Value 6
        /// </summary>
        ModeCode_6,

        /// <summary>
        /// MILSTD1553ModeCodeValues Value 7
        /// </summary>
        ModeCode_7,

        /// <summary>
        /// MILSTD1553ModeCodeValues Value 8
        /// </summary>
        ModeCode_8,

        /// <summary>
        /// MILSTD1553ModeCodeValues Value 9
        /// </summary>
        ModeCode_9,

        /// <summary>
        /// MILSTD1553ModeCodeValues Value 10
        /// </summary>
        ModeCode_10,

        /// <summary>
        /// MILSTD1553ModeCodeValues Value 11
        /// </summary>
        ModeCode_11,

        /// <summary>
        /// MILSTD1553ModeCodeValues Value 12
        /// </summary>
        ModeCode_12,

        /// <summary>
        /// MILSTD1553ModeCodeValues Value 13
        /// </summary>
        ModeCode_13,

        /// <summary>
        /// MILSTD1553ModeCodeValues Value 14
        /// </summary>
        ModeCode_14,

        /// <summary>
        /// MILSTD1553ModeCodeValues Value 15
        /// </summary>
        ModeCode_15,

        /// <summary>
        /// MILSTD1553ModeCodeValues Value 16
        /// </summary>
        ModeCode_16,

        /// <summary>
        /// MILSTD1553ModeCodeValues Value 17
        /// </summary>
        ModeCode_17,

        /// <summary>
        /// MILSTD1553ModeCodeValues Value 18
        /// </summary>
        ModeCode_18,

        /// <summary>
        /// MILSTD1553ModeCodeValues Value 19
        /// </summary>
        ModeCode_19,

        /// <summary>
        /// MILSTD1553ModeCodeValues Value 20
        /// </summary>
        ModeCode_20,

        /// <summary>
        /// MILSTD1553ModeCodeValues Value 21
        /// </summary>
        ModeCode_21,

        /// <summary>
        /// MILSTD1553ModeCodeValues Value 22
        /// </summary>
        ModeCode_22,

        /// <summary>
        /// MILSTD1553ModeCodeValues Value 23
        /// </summary>
        ModeCode_23,

        /// <summary>
        /// MILSTD1553ModeCodeValues Value 24
        /// </summary>
        ModeCode_24,

        /// <summary>
        /// MILSTD1553ModeCodeValues Value 25
        /// </summary>
        ModeCode_25,

        /// <summary>
        /// MILSTD1553ModeCodeValues Value 26
        /// </summary>
        ModeCode_26,

        /// <summary>
        /// MILSTD1553ModeCodeValues Value 27
        /// </summary>
        ModeCode_27,

        /// <summary>
        /// MILSTD1553ModeCodeValues Value 28
        /// </summary>
        ModeCode_28,

        /// <summary>
        /// MILSTD1553ModeCodeValues Value 29
        /// </summary>
        ModeCode_29,

        /// <summary>
        /// MILSTD1553ModeCodeValues Value 30
        /// </summary>
        ModeCode_30,

        /// <summary>
        /// MILSTD1553ModeCodeValues Value 31
        /// </summary>
        ModeCode_31,

        /// <summary>
        /// MILSTD1553ModeCodeValues Value ANY
        /// </summary>
        ModeCode_Any,
    }

    /// <summary>
    /// engineering unit type for MILSTD 1553 Number Of DataWords Values
    /// </summary>
    [Serializable]
    public enum MILSTD1553NumberOfDataWordsValues
    {
        /// <summary>
        /// MILSTD1553NumberOfDataWordsValues Value 1
        /// </summary>
        Words_1,

        /// <summary>
        /// MILSTD1553NumberOfDataWordsValues Value 2
        /// </summary>
        Words_2,

        /// <summary>
        /// MILSTD1553NumberOfDataWordsValues Value 3
        /// </summary>
        Words_3,

        /// <summary>
        /// MILSTD1553NumberOfDataWordsValues Value 4
        /// </summary>
        Words_4,

        /// <summary>
        /// MILSTD1553NumberOfDataWordsValues Value 5
        /// </summary>
        Words_5,

        /// <summary>
        /// MILSTD1553NumberOfDataWordsValues Value 6
        /// </summary>
        Words_6,

        /// <summary>
        /// MILSTD1553NumberOfDataWordsValues Value 7
        /// </summary>
        Words_7,

        /// <summary>
        /// MILSTD1553NumberOfDataWordsValues Value 8
        /// </summary>
        Words_8,

        /// <summary>
        /// MILSTD1553NumberOfDataWordsValues Value 9
        /// </summary>
        Words_9,

        /// <summary>
        /// MILSTD1553NumberOfDataWordsValues Value 10
        /// </summary>
        Words_10,

        /// <summary>
        /// MILSTD1553NumberOfDataWordsValues Value 11
        /// </summary>
        Words_11,

        /// <summary>
        /// MILSTD1553NumberOfDataWordsValues Value 12
        /// </summary>
        Words_12,

        /// <summary>
        /// MILSTD1553NumberOfDataWordsValues Value 13
        /// </summary>
        Words_13,

        /// <summary>
        /// MILSTD1553NumberOfDataWordsValues Value 14
        /// </summary>
        Words_14,

        /// <summary>
        /// MILSTD1553NumberOfDataWordsValues Value 15
        /// </summary>
        Words_15,

        /// <summary>
        /// MILSTD1553NumberOfDataWordsValues Value 16
        /// </summary>
        Words_16,

        /// <summary>
        /// MILSTD1553NumberOfDataWordsValues Value 17
        /// </summary>
        Words_17,

        /// <summary>
        /// MILSTD1553NumberOfDataWordsValues Value 18
        /// </summary>
        Words_18,

        /// <summary>
        /// MILSTD1553NumberOfDataWordsValues Value 19
        /// </summary>
        Words_19,

        /// <summary>
        /// MILSTD1553NumberOfDataWordsValues Value 20
        /// </summary>
        Words_20,

        /// <summary>
        /// MILSTD1553NumberOfDataWordsValues Value 21
        /// </summary>
        Words_21,

        /// <summary>
        /// MILSTD1553NumberOfDataWordsValues Value 22
        /// </summary>
        Words_22,

        /// <summary>
        /// MILSTD1553NumberOfDataWordsValues Value 23
        /// </summary>
        Words_23,

        /// <summary>
        /// MILSTD1553NumberOfDataWordsValues Value 24
        /// </summary>
        Words_24,

        /// <summary>
        /// MILSTD1553NumberOfDataWordsValues Value 25
        /// </summary>
        Words_25,

        /// <summary>
        /// MILSTD1553NumberOfDataWordsValues Value 26
        /// </summary>
        Words_26,

        /// <summary>
        /// MILSTD1553NumberOfDataWordsValues Value 27
        /// </summary>
        Words_27,

        /// <summary>
        /// MILSTD1553NumberOfDataWordsValues Value 28
        /// </summary>
        Words_28,

        /// <summary>
        /// MILSTD1553NumberOfDataWordsValues Value 29
        /// </summary>
        Words_29,

        /// <summary>
        /// MILSTD1553NumberOfDataWordsValues Value 30
        /// </summary>
        Words_30,

        /// <summary>
        /// MILSTD1553NumberOfDataWordsValues Value 31
        /// </summary>
        Words_31,

        /// <summary>
        /// MILSTD1553NumberOfDataWordsValues Value 32
        /// </summary>
        Words_32,

        /// <summary>
        /// MILSTD1553NumberOfDataWordsValues Value All
        /// </summary>
        Words_All
    }

    /// <summary>
    /// engineering unit type for MILSTD 1553 RemoteTerminal Values
    /// </summary>
    [Serializable]
    public enum MILSTD1553RemoteTerminalValues
    {
        /// <summary>
        /// MILSTD1553RemoteTerminalValues Value RT_0
        /// </summary>
        RT_0,

        /// <summary>
        /// MILSTD1553RemoteTerminalValues Value RT_1
        /// </summary>
        RT_1,

        /// <summary>
        /// MILSTD1553RemoteTerminalValues Value RT_2
        /// </summary>
        RT_2,

        /// <summary>
        /// MILSTD1553RemoteTerminalValues Value RT_3
        /// </summary>
        RT_3,

        /// <summary>
        /// MILSTD1553RemoteTerminalValues Value RT_4
        /// </summary>
        RT_4,

        /// <summary>
        /// MILSTD1553RemoteTerminalValues Value RT_5
        /// </summary>
        RT_5,

        /// <summary>
        /// MILSTD1553RemoteTerminalValues Value RT_6
        /// </summary>
        RT_6,

        /// <summary>
        /// MILSTD1553RemoteTerminalValues Value RT_7
        /// </summary>
        RT_7,

        /// <summary>
        /// MILSTD1553RemoteTerminalValues Value RT_8
        /// </summary>
        RT_8,

        /// <summary>
        /// MILSTD1553RemoteTerminalValues Value RT_9
        /// </summary>
        RT_9,

        /// <summary>
        /// MILSTD1553RemoteTerminalValues Value RT_10
        /// </summary>
        RT_10,

        /// <summary>
        /// MILSTD1553RemoteTerminalValues Value RT_11
        /// </summary>
        RT_11,

        /// <summary>
        /// MILSTD1553RemoteTerminalValues Value RT_12
        /// </summary>
        RT_12,

        /// <summary>
        /// MILSTD1553RemoteTerminalValues Value RT_13
        /// </summary>
        RT_13,

        /// <summary>
        /// MILSTD1553RemoteTerminalValues Value RT_14
        /// </summary>
        RT_14,

        /// <summary>
        /// MILSTD1553RemoteTerminalValues Value RT_15
        /// </summary>
        RT_15,

        /// <summary>
        /// MILSTD1553RemoteTerminalValues Value RT_16
        /// </summary>
        RT_16,

        /// <summary>
        /// MILSTD1553RemoteTerminalValues Value RT_17
        /// </summary>
        RT_17,

        /// <summary>
        /// MILSTD1553RemoteTerminalValues Value RT_18
        /// </summary>
        RT_18,

        /// <summary>
        /// MILSTD1553RemoteTerminalValues Value RT_19
        /// </summary>
        RT_19,

        /// <summary>
        /// MILSTD1553RemoteTerminalValues Value RT_20
        /// </summary>
        RT_20,

        /// <summary>
        /// MILSTD1553RemoteTerminalValues Value RT_21
        /// </summary>
        RT_21,

        /// <summary>
        /// MILSTD1553RemoteTerminalValues Value RT_22
        /// </summary>
        RT_22,

        /// <summary>
        /// MILSTD1553RemoteTerminalValues Value RT_23
        /// </summary>
        RT_23,

        /// <summary>
        /// MILSTD1553RemoteTerminalValues Value RT_24
        /// </summary>
        RT_24,

        /// <summary>
        /// MILSTD1553RemoteTerminalValues Value RT_25
        /// </summary>
        RT_25,

        /// <summary>
        /// MILSTD1553RemoteTerminalValues Value RT_26
        /// </summary>
        RT_26,

        /// <summary>
        /// MILSTD1553RemoteTerminalValues Value RT_27
        /// </summary>
        RT_27,

        /// <summary>
        /// MILSTD1553RemoteTerminalValues Value RT_28
        /// </summary>
        RT_28,

        /// <summary>
        /// MILSTD1553RemoteTerminalValues Value RT_29
        /// </summary>
        RT_29,

        /// <summary>
        /// MILSTD1553RemoteTerminalValues Value RT_30
        /// </summary>
        RT_30,

        /// <summary>
        /// MILSTD1553RemoteTerminalValues Value RT_31_Broadcast
        /// </summary>
        RT_31_Broadcast,

        /// <summary>
        /// MILSTD1553RemoteTerminalValues Value Bus Controller
        /// </summary>
        BusController,

        /// <summary>
        /// MILSTD1553RemoteTerminalValues Value No RT value to define
        /// </summary>
        NotApplicable
    }

    /// <summary>
    /// engineering unit type for MILSTD 1553 SubAddress Values
    /// </summary>
    [Serializable]
    public enum MILSTD1553SubAddressValues
    {
        /// <summary>
        /// MILSTD1553SubAddressValues Value 0
        /// </summary>
        SubAddress_0,

        /// <summary>
        /// MILSTD1553SubAddressValues Value 1
        /// </summary>
        SubAddress_1,

        /// <summary>
        /// MILSTD1553SubAddressValues Value 2
        /// </summary>
        SubAddress_2,

        /// <summary>
        /// MILSTD1553SubAddressValues Value 3
        /// </summary>
        SubAddress_3,

        /// <summary>
        /// MILSTD1553SubAddressValues Value 4
        /// </summary>
        SubAddress_4,

        /// <summary>
        /// MILSTD1553SubAddressValues Value 5
        /// </summary>
        SubAddress_5,

        /// <summary>
        /// MILSTD1553SubAddressValues Value 6
        /// </summary>
        SubAddress_6,

        /// <summary>
        /// MILSTD1553SubAddressValues Value 7
        /// </summary>
        SubAddress_7,

        /// <summary>
        /// MILSTD1553SubAddressValues Value 8
        /// </summary>
        SubAddress_8,

        /// <summary>
        /// MILSTD1553SubAddressValues Value 9
        /// </summary>
        SubAddress_9,

        /// <summary>
        /// MILSTD1553SubAddressValues Value 10
        /// </summary>
        SubAddress_10,

        /// <summary>
        /// MILSTD1553SubAddressValues Value 11
        /// </summary>
        SubAddress_11,

        /// <summary>
        /// MILSTD1553SubAddressValues Value 12
        /// </summary>
        SubAddress_12,

        /// <summary>
        /// MILSTD1553SubAddressValues Value 13
        /// </summary>
        SubAddress_13,

        /// <summary>
        /// MILSTD1553SubAddressValues Value 14
        /// </summary>
        SubAddress_14,

        /// <summary>
        /// MILSTD1553SubAddressValues Value 15
        /// </summary>
        SubAddress_15,

        /// <summary>
        /// MILSTD1553SubAddressValues Value 16
        /// </summary>
        SubAddress_16,

        /// <summary>
        /// MILSTD1553SubAddressValues Value 17
        /// </summary>
        SubAddress_17,

        /// <summary>
        /// MILSTD1553SubAddressValues Value 18
        /// </summary>
        SubAddress_18,

        /// <summary>
        /// MILSTD1553SubAddressValues Value 19
        /// </summary>
        SubAddress_19,

        /// <summary>
        /// MILSTD1553SubAddressValues Value 20
        /// </summary>
        SubAddress_20,

        /// <summary>
        /// MILSTD1553SubAddressValues Value 21
        /// </summary>
        SubAddress_21,

        /// <summary>
        /// MILSTD1553SubAddressValues Value 22
        /// </summary>
        SubAddress_22,

        /// <summary>
        /// MILSTD1553SubAddressValues Value 23
        /// </summary>
        SubAddress_23,

        /// <summary>
        /// MILSTD1553SubAddressValues Value 24
        /// </summary>
        SubAddress_24,

        /// <summary>
        /// MILSTD1553SubAddressValues Value 25
        /// </summary>
        SubAddress_25,

        /// <summary>
        /// MILSTD1553SubAddressValues Value 26
        /// </summary>
        SubAddress_26,

        /// <summary>
        /// MILSTD1553SubAddressValues Value 27
        /// </summary>
        SubAddress_27,

        /// <summary>
        /// MILSTD1553SubAddressValues Value 28
        /// </summary>
        SubAddress_28,

        /// <summary>
        /// MILSTD1553SubAddressValues Value 29
        /// </summary>
        SubAddress_29,

        /// <summary>
        /// MILSTD1553SubAddressValues Value 30
        /// </summary>
        SubAddress_30,

        /// <summary>
        /// MILSTD1553SubAddressValues Value 31
        /// </summary>
        SubAddress_31,

        /// <summary>
        /// MILSTD1553SubAddressValues Value ANY
        /// </summary>
        SubAddress_Any,

        /// <summary>
        /// MILSTD1553SubAddressValues Value No SubAddress Value to define
        /// </summary>
        NotApplicable
    }

    /// <summary>
    /// engineering unit type for MostSignificantBit
    /// </summary>
    [Guid("DD933A57-6CC0-496c-BD5D-72B43A2DAE41")]
    [ComVisible(true)]
    public enum MostSignificantBit
    {
        /// <summary>
        /// first value
        /// </summary>
        First,

        /// <summary>
        /// last value
        /// </summary>
        Last
    }

    /// <summary>
    /// engineering unit type for PCM code values
    /// </summary>
    [Guid("5CCB8AB9-6572-4024-98B0-C89EADBF8F36")]
    [ComVisible(true)]
    public enum PCMCodeValues
    {
        /// <summary>
        /// BiPhase(L) value
        /// </summary>
        BiPhaseL,

        /// <summary>
        /// BiPhase(M) value
        /// </summary>
        BiPhaseM,

        /// <summary>
        /// BiPhase(S) value
        /// </summary>
        BiPhaseS,

        /// <summary>
        /// NRZL value
        /// </summary>
        NRZL,

        /// <summary>
        /// NRZM value
        /// </summary>
        NRZM,

        /// <summary>
        /// NRZS value
        /// </summary>
        NRZS,

        /// <summary>
        /// RZ value
        /// </summary>
        RZ,

        /// <summary>
        /// RNRZ-L11 value
        /// </summary>
        RNRZL11,

        /// <summary>
        /// RNRZ-L13 value
        /// </summary>
        RNRZL13,

        /// <summary>
        /// RNRZ-L15 value
        /// </summary>
        RNRZL15,

        /// <summary>
        /// RNRZ-L17 value
        /// </summary>
        RNRZL17,

        /// <summary>
        /// RNRZ-L23 value
        /// </summary>
        RNRZL23,

        /// <summary>
        /// RNRZ-M value
        /// </summary>
        RNRZM,

        /// <summary>
        /// RNRZ-S value
        /// </summary>
        RNRZS,

        /// <summary>
        /// DM-M value
        /// </summary>
        DMM,

        /// <summary>
        /// DM-S value
        /// </summary>
        DMS,

        /// <summary>
        /// M2M value
        /// </summary>
        M2M,

        /// <summary>
        /// M2S value
        /// </summary>
        M2S
    }

    /// <summary>
    /// Packet or message layouts that a configuration entry can describe. There is no Serializable
    /// attribute and there are no explicit values, so each member's number is its declaration
    /// position; inserting or reordering members changes the numbers of everything after them,
    /// which matters wherever those numbers are stored.
    /// </summary>
    public enum PackageTypes
    {
        ARINC429Word,

        ARINC429Block,

        CAIS,

        CANBusMesage,

        CCDL,

        DARv3ACQ,

        DARv3Analog,

        DARv3ARINC429,

        DARv3MILSTD1553,

        DARv3UART,

        DARv3CANBus,

        IRIG106Ch10,

        IRIG106Ch10Analogformat1,

        IRIG106Ch10ARINC429Format1,

        IRIG106Ch10CANFormat0,

        IRIG106Ch10ComputerGeneratedDataFormat1,

        IRIG106Ch10DiscreteFormat1,

        IRIG106Ch10EthernetFormat0,

        IRIG106Ch10EthernetFormat1,

        IRIG106Ch10FibreChannelFormat0,

        IRIG106Ch10FibreChannelFormat1,

        IRIG106Ch10FireWireFormat0,

        IRIG106Ch10FireWireFormat1,

        IRIG106Ch10MILSTD1553Format1,

        IRIG106Ch10MILSTD1553Format2,

        IRIG106Ch10ParallelFormat0,

        IRIG106Ch10PCMFormat1,

        IRIG106Ch10TimeFormat1,

        IRIG106Ch10TimeFormat2,

        IRIG106Ch10UARTFormat0,

        IRIG106Ch10VideoFormat0,

        IRIG106Ch10VideoFormat1,

        IRIG106Ch10VideoFormat2,

        IRIG106Ch10VideoFormat3,

        IRIG106Ch10VideoFormat4,

        FCSMessage,

        Firewire,

        IENAEthernetUDPBasic,

        IENAPType,

        IENADType,

        IENAMType,

        IENANType,

        IENAQType,

        IRIG106Ch4,

        IRIGTime,

        MemoryStorage,

        MILSTD1553MessageBCToRT,

        MILSTD1553MessageBCToAllRTs,

        MILSTD1553MessageRTToRT,

        MILSTD1553MessageRTToAllRTs,

        MILSTD1553MessageRTToBC,

        MILSTD1553MessageModeBroadcastNoData,

        MILSTD1553MessageModeBroadcastReceiveData,

        MILSTD1553MessageModeNoData,

        MILSTD1553MessageModeReceiveData,

        MILSTD1553MessageModeTransmitData,

        NetworkTransport,

        Generic,

        Calvitec,

        RS232Basic,

        Snarfer,

        STANAG3910,

        TmNSMessage,

        xNet,

        xNetAnalog,

        xNetPlaced,

        xNetBitStream,

        xNetBlock,

        xNetEvent,

        xNetParserAligned,

        Chapter10Format0_PCM,

        Chapter10Format2_PCM,

        Chapter10Format0_ComputerGenerated,

        Chapter10Format2_ComputerGenerated,

        Chapter10Format3_ComputerGenerated,

        Chapter10Format0_Message,

        Chapter10Format1_424,

        Chapter10Format1_708,

        Chapter10Format1_ARINC664,

        Chapter10Format1_TSPI_CTS,

        Chapter10Format2_EmbeddedTimeSource,

        Chapter10Format2_1588Ethernet,

        Chapter10Format2_IRIG_Time,

        Chapter10Format2_NTP_Time,

        Chapter10_PCM_Format_1_Mux_F0E_Length,

        Chapter10_PCM_Format_1_Mux_FB_Length,

        Chapter10_PCM_Format_1_Mux_FE_Length,

        Chapter10_PCM_Format_1_Mux_Length,

        Chapter10_PCM_Format_1_Mux_No_Length,

        CompressedTime3_Time,

        Telemetry_UART
    }

    /// <summary>
    /// engineering unit type for Parameter direction, used for direction indication of packet
    /// </summary>
    [Serializable]
    public enum ParameterDirection
    {
        /// <summary>
        /// Read direction
        /// </summary>
        Read,

        /// <summary>
        /// Write direction
        /// </summary>
        Write,
    }

    /// <summary>
    /// engineering unit type for parity values
    /// </summary>
    [Guid("7CF30CBB-7FFB-4601-BCD1-E21573698430")]
    [ComVisible(true)]
    public enum ParityValues
    {
        /// <summary>
        /// Odd parity
        /// </summary>
        Odd,

        /// <summary>
        /// Even parity
        /// </summary>
        Even,

        /// <summary>
        /// None
        /// </summary>
        None,

        /// <summary>
        /// Carry forward
        /// </summary>
        CarryForward
    }

    /// <summary>
    /// engineering unit type for polarity values
    /// </summary>
    [Guid("703EAC48-302C-43b1-873F-9594D3AA2C75")]
    [ComVisible(true)]
    public enum PolarityValues
    {
        /// <summary>
        /// Positive
        /// </summary>
        Positive,

        /// <summary>
        /// Negative
        /// </summary>
        Negative,
    }

    /// <summary>
    /// Whether a time value is given against absolute time (Yes) or not (No). The members carry no
    /// explicit values, so Yes is 0 and No is 1, and default(ReferencedToAbsoluteTimeValue) is Yes.
    /// </summary>
    [Serializable]
    public enum ReferencedToAbsoluteTimeValue
    {
        Yes,
        No
    }

    /// <summary>
    /// engineering unit type for synch words complement
    /// </summary>
    [Guid("D779272D-69AA-48f7-ADC3-CBF4A13A646B")]
    [ComVisible(true)]
    public enum SynchWordComplementTypes
    {
        /// <summary>
        /// Fixed All Clear word
        /// </summary>
        FAC,

        /// <summary>
        /// Fixed check code word
        /// </summary>
        FCC,
    }

    /// <summary>
    /// engineering unit type.  Used for values.
    /// </summary>
    /// <remarks>
    /// Units vore "standard" units <br/>
    /// from http://en.wikipedia.org/wiki/SI_derived_unit#Key_to_vocabulary <br/>
    /// and http://en.wikipedia.org/wiki/International_System_of_Units
    /// </remarks>
    [Serializable]
    public enum Unit
    {
        //Base

        /// <summary>
        /// Meter, m, Length 
        /// </summary>
        Meter,

        /// <summary>
        /// Kilogram, kg, mass 
        /// </summary>
        Kilogram,

        /// <summary>
        /// Hour, quantity of time 
        /// </summary>
        Hour,

        /// <summary>
        /// Minute, quantity of time 
        /// </summary>
        Minute,

        /// <summary>
        /// Second, s, time 
        /// </summary>
        Second,

        /// <summary>
        /// Centisecond, different representation of second where 1 second = 100 centiseconds, s, time 
        /// </summary>
        Centisecond,

        /// <summary>
        /// Microsecond, different representation of second where 1 second = 1,000,000 microseconds, µs, time 
        /// </summary>
        Microsecond,

        /// <summary>
        /// Nanosecond, different representation of second where 1 second = 1,000,000,000 nanosecond ,ns, time 
        /// </summary>
        Nanosecond,

        /// <summary>
        /// Ampere, A, electric current 
        /// </summary>
        Ampere,

        /// <summary>
        /// Kelvin, K, temperature 
        /// </summary>
        Kelvin,

        /// <summary>
        /// Mole, mol, amount of substance 
        /// </summary>
        Mole,

        /// <summary>
        /// Candela, cd, luminous intensity 
        /// </summary>
        Candela,

        //// DERIVED

        /// <summary>
        /// Square Meter, m2, area 
        /// </summary>
        SquareMeter,

        /// <summary>
        /// Cubic Meter, m3, volume 
        /// </summary>
        CubicMeter,

        /// <summary>
        /// Meter per Second, m/s, speed, velocity 
        /// </summary>
        MetersPerSecond,

        /// <summary>
        /// Meter per Second Squared, m/s2, acceleration 
        /// </summary>
        MetersPerSecondSquared,

        /// <summary>
        /// Reciprocal Meter, m−1, wavenumber, optical power, curvature 
        /// </summary>
        ReciprocalMeter,

        /// <summary>
        /// Kilogram per Cubic Meter, kg/m3, density, mass density 
        /// </summary>
        KilogramPerCubicMeter,

        /// <summary>
        /// Cubic Meter per Kilogram, m3/kg, specific volume 
        /// </summary>
        CubicMeterPerKilogram,

        /// <summary>
        /// Ampere Per Square Meter, A/m2, current density 
        /// </summary>
        AmperePerSquareMeter,

        /// <summary>
        /// Ampere Per Meter, A/m, magnetic field strength 
        /// </summary>
        AmperePerMeter,

        /// <summary>
        /// Mole Per Cubic Meter, mol/m3, concentration 
        /// </summary>
        MolePerCubicMeter,

        /// <summary>
        /// Candela per Square Meter, cd/m2, lunminance 
        /// </summary>
        CandelaPerSquareMeter,

        /// <summary>
        /// Degree, °, angle 
        /// </summary>
        Degree,

        /// <summary>
        /// Radian, rad, angle 
        /// </summary>
        Radian,

        /// <summary>
        /// Steradian, sr, solid angle 
        /// </summary>
        Steradian,

        /// <summary>
        /// Hertz, Hz, frequency 
        /// </summary>
        Hertz,

        /// <summary>
        /// Newton, N, force, weight 
        /// </summary>
        Newton,

        /// <summary>
        /// Pascal, Pa, pressure, stress 
        /// </summary>
        Pascal,

        /// <summary>
        /// Joule, J, energy, work, heat 
        /// </summary>
        Joule,

        /// <summary>
        /// Watt, W, power, radiant flux 
        /// </summary>
        Watt,

        /// <summary>
        /// Coulomb, C, electric charge 
        /// </summary>
        Coulomb,

        /// <summary>
        /// nano coulomb, nC, electric charge 
        /// </summary>
        nC,

        /// <summary>
        /// Volt, V, potential difference, electromotive force 
        /// </summary>
        Volt,

        /// <summary>
        /// Farad, F, capacitance 
        /// </summary>
        Farad,

        /// <summary>
        /// Ohm, Ω, electrical resistance, impedance, reactance 
        /// </summary>
        Ohm,

        /// <summary>
        /// Siemens, S, electric conductance 
        /// </summary>
        Siemens,

        /// <summary>
        /// Weber, Wb, magnetic flux 
        /// </summary>
        Weber,

        /// <summary>
        /// Tesla, T, magnetic flux density 
        /// </summary>
        Tesla,

        /// <summary>
        /// Henry, H, inductance 
        /// </summary>
        Henry,

        /// <summary>
        /// Lumen, lm, luminous flux 
        /// </summary>
        Lumen,

        /// <summary>
        /// Lux, lx, illuminance 
        /// </summary>
        Lux,

        /// <summary>
        /// Becquerel, Bq, radioactivity (decays per unit time) 
        /// </summary>
        Becquerel,

        /// <summary>
        /// Celsius, °C, temperature relative to 273.15 K 
        /// </summary>
        Celsius,

        /// <summary>
        /// Gray, Gy, absorbed dose (of ionizing radiation) 
        /// </summary>
        Gray,

        /// <summary>
        /// Sievert, Sv, equivalent dose (of ionizing radiation) 
        /// </summary>
        Sievert,

        /// <summary>
        /// Katal, kat, catalytic activity 
        /// </summary>
        Katal,

        /// <summary>
        /// Pascal second, Pa•s, dynamic viscosity 
        /// </summary>
        PascalSecond,

        /// <summary>
        /// Newton Meter, N•m, moment of force, torque 
        /// </summary>
        NewtonMeter,

        /// <summary>
        /// Newton per Meter, N/m, surface tension 
        /// </summary>
        NewtonPerMeter,

        /// <summary>
        /// Radian per Second, rad/s, angular velocity 
        /// </summary>
        RadianPerSecond,

        /// <summary>
        /// Radian per Second Squared, rad/s2, angular acceleration 
        /// </summary>
        RadianPerSecondSquared,

        /// <summary>
        /// Watt per Square Meter, W/m2, irradiance, heat flux density 
        /// </summary>
        WattPerSquareMeter,

        /// <summary>
        /// Joule per Kelvin, J/K, heat capacity, entropy 
        /// </summary>
        JoulePerKelvin,

        /// <summary>
        /// Joule per Kilogram-Kelvin, J/(kg·K), specific heat capacity 
        /// </summary>
        JoulePerKilogramKelvin,

        /// <summary>
        /// Joule per Kilogram, J/kg, specific energy 
        /// </summary>
        JoulePerKilogram,

        /// <summary>
        /// Watt per Meter-Kelvin, W/(m·K), thermal conductivity 
        /// </summary>
        WattPerMeterKelvin,

        /// <summary>
        /// Joule per Cubic Meter, J/m3, energy density 
        /// </summary>
        JoulePerCubicMeter,

        /// <summary>
        /// Volt per Meter, V/m, electric field strength 
        /// </summary>
        VoltPerMeter,

        /// <summary>
        /// Coulomb per Cubic Meter, C/m3, electric charge density 
        /// </summary>
        CoulombPerCubicMeter,

        /// <summary>
        /// Coulomb per Square Meter, C/m2, surface charge density 
        /// </summary>
        CoulombPerSquareMeter,

        /// <summary>
        /// Farad per Meter, F/m, permittivity 
        /// </summary>
        FaradPerMeter,

        /// <summary>
        /// Henry per Meter, H/m, permeability 
        /// </summary>
        HenryPerMeter,

        /// <summary>
        /// Joule per Mole, J/mol, molar energy 
        /// </summary>
        JoulePerMole,

        /// <summary>
        /// Joule per Mole-Kelvin, J/(mol·K), molar entropy, molar heat capacity 
        /// </summary>
        JoulePerMoleKelvin,

        /// <summary>
        /// Gray per Second, Gy/s, absorbed dose rate 
        /// </summary>
        GrayPerSecond,

        /// <summary>
        /// Watt per Steradian, W/sr, radiant intensity 
        /// </summary>
        WattPerSteradian,

        /// <summary>
        /// Watt per Square Meter-Steradian, W/(m2·sr), radiance 
        /// </summary>
        WattPerSquareMeterSteradian,

        /// <summary>
        /// Katal Per Cubic Meter, kat/m3, catalytic activity concentration 
        /// </summary>
        KatalPerCubicMeter,

        //// OTHER UNITS

        /// <summary>
        /// Unitless, Ul 
        /// </summary>
        Unitless,

        /// <summary>
        /// Count, ct 
        /// </summary>
        Count,

        /// <summary>
        /// Ratio, Ratio 
        /// </summary>
        Ratio,

        /// <summary>
        /// Bytes, Bytes 
        /// </summary>
        Bytes,

        /// <summary>
        /// Boolean, Boolean (True/False or 1/0) 
        /// </summary>
        Boolean,

        /// <summary>
        /// BitVector, Bit vectors are essentially binary numbers, written as a sequence of 1 and 0 values. 
        /// </summary>
        BitVector,

        /// <summary>
        /// BitStream, A stream of bit values.  No meaning to the data units. 
        /// </summary>
        BitStream,

        /// <summary>
        /// Text, String 
        /// </summary>
        Text,

        /// <summary>
        /// Foot, ft 
        /// </summary>
        Foot,
    }
}

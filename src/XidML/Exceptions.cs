using System;
using IXVIVEL.ExceptionHandling;
namespace IXVIVEL.XidML
{
    /// <summary>
    /// This exception is thrown when an Algorithm reference is not present in the XidML file
    /// thats needed to run an algorithm
    /// </summary>
    [Serializable]
    public class AlgorithmNotReferencedException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public AlgorithmNotReferencedException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public AlgorithmNotReferencedException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        /// <param name="innerException">Inner exception</param>
        public AlgorithmNotReferencedException(string message, Exception innerException) : base(message, innerException)
        { }

        //for serialization

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public AlgorithmNotReferencedException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is thrown when an auxiliary file has already been referenced
    /// </summary>
    [Serializable]
    public class AuxiliaryFileAlreadyReferencedException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public AuxiliaryFileAlreadyReferencedException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public AuxiliaryFileAlreadyReferencedException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        /// <param name="innerException">Inner exception</param>
        public AuxiliaryFileAlreadyReferencedException(string message, Exception innerException) : base(message, innerException)
        { }

        //for serialization

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public AuxiliaryFileAlreadyReferencedException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is thrown when an auxiliary file has not been loaded
    /// </summary>
    [Serializable]
    public class AuxiliaryFileNotLoadedException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public AuxiliaryFileNotLoadedException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public AuxiliaryFileNotLoadedException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        /// <param name="innerException">Inner exception</param>
        public AuxiliaryFileNotLoadedException(string message, Exception innerException) : base(message, innerException)
        { }

        //for serialization

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public AuxiliaryFileNotLoadedException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is thrown when a bus does not exist
    /// </summary>
    [Serializable]
    public class BusDoesNotExistException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public BusDoesNotExistException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public BusDoesNotExistException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        /// <param name="innerException">Inner exception</param>
        public BusDoesNotExistException(string message, Exception innerException) : base(message, innerException)
        { }

        //for serialization

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public BusDoesNotExistException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is thrown when a channel does not exist
    /// </summary>
    [Serializable]
    public class ChannelDoesNotExistException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public ChannelDoesNotExistException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public ChannelDoesNotExistException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        /// <param name="innerException">Inner exception</param>
        public ChannelDoesNotExistException(string message, Exception innerException) : base(message, innerException)
        { }

        //for serialization

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public ChannelDoesNotExistException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is generated when an auxiliary file is added that would be causing a circular reference
    /// </summary>
    [Serializable]
    public class CircularAuxiliaryFileReferenceException : IXVIVELException
    {
        /// <summary>
        /// Gets or sets the XidML reference that is causing the circular reference
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public CircularAuxiliaryFileReferenceException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public CircularAuxiliaryFileReferenceException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        /// <param name="innerException">Inner exception</param>
        public CircularAuxiliaryFileReferenceException(string message, Exception innerException) : base(message, innerException)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public CircularAuxiliaryFileReferenceException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is thrown if a CANBus MessagePropertiesNode already exists and an additional
    /// node was added to the MessageProperties node collections
    /// </summary>
    [Serializable]
    public class CANBusMessagePropertiesNodeAlreadyExistsException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public CANBusMessagePropertiesNodeAlreadyExistsException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Excpetion Message</param>
        public CANBusMessagePropertiesNodeAlreadyExistsException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public CANBusMessagePropertiesNodeAlreadyExistsException(string message, Exception innerException)
            : base(message, innerException)
        { }

        //for serialization

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public CANBusMessagePropertiesNodeAlreadyExistsException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is thrown if the ModeCollection contain have no modes
    /// </summary>
    [Serializable]
    public class AtLeastOneModeMustExistException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public AtLeastOneModeMustExistException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Excpetion Message</param>
        public AtLeastOneModeMustExistException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public AtLeastOneModeMustExistException(string message, Exception innerException)
            : base(message, innerException)
        { }

        //for serialization

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public AtLeastOneModeMustExistException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// Throws when attempting to add an algorithm reference node to an algorithm what already exists
    /// </summary>
    [Serializable]
    public class AlgorithmReferenceAlreadyExistsException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public AlgorithmReferenceAlreadyExistsException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Excpetion Message</param>
        public AlgorithmReferenceAlreadyExistsException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public AlgorithmReferenceAlreadyExistsException(string message, Exception innerException)
            : base(message, innerException)
        { }

        //for serialization

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public AlgorithmReferenceAlreadyExistsException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// Throws when attempting to add an algorithm reference node that has an argument name already added
    /// </summary>
    [Serializable]
    public class ArgumentNameAlreadyExistsException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public ArgumentNameAlreadyExistsException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Excpetion Message</param>
        public ArgumentNameAlreadyExistsException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public ArgumentNameAlreadyExistsException(string message, Exception innerException)
            : base(message, innerException)
        { }

        //for serialization

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public ArgumentNameAlreadyExistsException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// Throws when attempting to add a duplicated Addendum
    /// </summary>
    [Serializable]
    public class DuplicateAddendumException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public DuplicateAddendumException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Excpetion Message</param>
        public DuplicateAddendumException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public DuplicateAddendumException(string message, Exception innerException)
            : base(message, innerException)
        { }

        //for serialization

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public DuplicateAddendumException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is thrown if an algorithms output argument has a duplicated name
    /// </summary>
    [Serializable]
    public class DuplicateAlgorithmOutputArgumentNameException : IXVIVELException
    {
        /// <summary>
        /// Gets or sets the parameter name
        /// </summary>
        public string ParameterName { get; set; }

        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public DuplicateAlgorithmOutputArgumentNameException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Excpetion Message</param>
        public DuplicateAlgorithmOutputArgumentNameException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public DuplicateAlgorithmOutputArgumentNameException(string message, Exception innerException)
            : base(message, innerException)
        { }

        //for serialization

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public DuplicateAlgorithmOutputArgumentNameException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is thrown if an algorithms input argument has a duplicated name
    /// </summary>
    [Serializable]
    public class DuplicateAlgorithmInputArgumentNameException : IXVIVELException
    {
        /// <summary>
        /// Gets or sets the parameter name
        /// </summary>
        public string ParameterName { get; set; }

        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public DuplicateAlgorithmInputArgumentNameException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Excpetion Message</param>
        public DuplicateAlgorithmInputArgumentNameException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public DuplicateAlgorithmInputArgumentNameException(string message, Exception innerException)
            : base(message, innerException)
        { }

        //for serialization

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public DuplicateAlgorithmInputArgumentNameException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// Thrown when a version mismatch between the XidML headers occurs
    /// </summary>
    [Serializable]
    public class IncompatibleXidMLVersionException : IXVIVELException
    {

        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public IncompatibleXidMLVersionException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Exception message</param>
        public IncompatibleXidMLVersionException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="innerException">inner exception</param>
        public IncompatibleXidMLVersionException(string message, Exception innerException) : base(message, innerException)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public IncompatibleXidMLVersionException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is thrown when a nonexistent algorithm output argument is encountered
    /// </summary>
    [Serializable]
    public class NonExistentAlgorithmOutputArgumentException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public NonExistentAlgorithmOutputArgumentException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public NonExistentAlgorithmOutputArgumentException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        /// <param name="innerException">Inner exception</param>
        public NonExistentAlgorithmOutputArgumentException(string message, Exception innerException) : base(message, innerException)
        { }

        //for serialization

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public NonExistentAlgorithmOutputArgumentException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is thrown when a nonexistent algorithm input argument is encountered
    /// </summary>
    [Serializable]
    public class NonExistentAlgorithmInputArgumentException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public NonExistentAlgorithmInputArgumentException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public NonExistentAlgorithmInputArgumentException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        /// <param name="innerException">Inner exception</param>
        public NonExistentAlgorithmInputArgumentException(string message, Exception innerException) : base(message, innerException)
        { }

        //for serialization

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public NonExistentAlgorithmInputArgumentException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// Throws when attempting to retrieve an algorithm reference that does not exist
    /// </summary>
    [Serializable]
    public class NonExistentAlgorithmReferenceException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public NonExistentAlgorithmReferenceException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public NonExistentAlgorithmReferenceException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public NonExistentAlgorithmReferenceException(string message, Exception innerException)
            : base(message, innerException)
        { }

        //for serialization

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public NonExistentAlgorithmReferenceException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is raised when an attempt is made to load or return a nonexistent Mode
    /// </summary>
    [Serializable]
    public class NonExistentModeException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public NonExistentModeException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public NonExistentModeException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        /// <param name="innerException">Inner exception</param>
        public NonExistentModeException(string message, Exception innerException)
            : base(message, innerException)
        { }

        //for serialization

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public NonExistentModeException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is thrown at least one input parameter is missing
    /// </summary>
    [Serializable]
    public class MustHaveAtLeasetOneInputParameterAlreadyExistsException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public MustHaveAtLeasetOneInputParameterAlreadyExistsException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Excpetion Message</param>
        public MustHaveAtLeasetOneInputParameterAlreadyExistsException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public MustHaveAtLeasetOneInputParameterAlreadyExistsException(string message, Exception innerException)
            : base(message, innerException)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public MustHaveAtLeasetOneInputParameterAlreadyExistsException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is thrown if an duplicate cycle number is added to a pattern
    /// </summary>
    [Serializable]
    public class CycleNumberAlreadyExistsException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public CycleNumberAlreadyExistsException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Excpetion Message</param>
        public CycleNumberAlreadyExistsException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public CycleNumberAlreadyExistsException(string message, Exception innerException)
            : base(message, innerException)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public CycleNumberAlreadyExistsException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is thrown if an Hash Binary already exists but is added again
    /// </summary>
    [Serializable]
    public class DuplicateHashBinaryNameException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public DuplicateHashBinaryNameException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Excpetion Message</param>
        public DuplicateHashBinaryNameException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public DuplicateHashBinaryNameException(string message, Exception innerException)
            : base(message, innerException)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public DuplicateHashBinaryNameException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is thrown when an attempt is made to add a duplicate key that is already
    /// a member of the dictionary
    /// </summary>
    [Serializable]
    public class FrameFormatIdentifierAlreadyExistsException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public FrameFormatIdentifierAlreadyExistsException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Excpetion Message</param>
        public FrameFormatIdentifierAlreadyExistsException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public FrameFormatIdentifierAlreadyExistsException(string message, Exception innerException)
            : base(message, innerException)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public FrameFormatIdentifierAlreadyExistsException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is raised when an attempt is made to add an generic PropertiesNode element
    /// when a generic properties node already exists
    /// </summary>
    [Serializable]
    public class GenericPropertiesNodeAlreadyExistsException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public GenericPropertiesNodeAlreadyExistsException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Excpetion Message</param>
        public GenericPropertiesNodeAlreadyExistsException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public GenericPropertiesNodeAlreadyExistsException(string message, Exception innerException)
            : base(message, innerException)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public GenericPropertiesNodeAlreadyExistsException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is thrown when a MILSTD1553 Destination Node is added to 
    /// the destination collection but already exists
    /// </summary>
    [Serializable]
    public class MILSTD1553DestinationNodeAlreadyExistsException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public MILSTD1553DestinationNodeAlreadyExistsException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Excpetion Message</param>
        public MILSTD1553DestinationNodeAlreadyExistsException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public MILSTD1553DestinationNodeAlreadyExistsException(string message, Exception innerException)
            : base(message, innerException)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public MILSTD1553DestinationNodeAlreadyExistsException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is thrown when a MILSTMD1553PropertiesNode is added to a FragmentLActivityDescriptionBusTransmittingNode
    /// or FragmentLActivityDescriptionBusReceivingNode but already exists
    /// </summary>
    [Serializable]
    public class MILSTD1553PropertiesNodeAlreadyExistsException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public MILSTD1553PropertiesNodeAlreadyExistsException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Excpetion Message</param>
        public MILSTD1553PropertiesNodeAlreadyExistsException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public MILSTD1553PropertiesNodeAlreadyExistsException(string message, Exception innerException)
            : base(message, innerException)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public MILSTD1553PropertiesNodeAlreadyExistsException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is thrown when a MILSTD1553 Source Node is added to the source collection
    /// but already exists
    /// </summary>
    [Serializable]
    public class MILSTD1553SourceNodeAlreadyExistsException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public MILSTD1553SourceNodeAlreadyExistsException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Excpetion Message</param>
        public MILSTD1553SourceNodeAlreadyExistsException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public MILSTD1553SourceNodeAlreadyExistsException(string message, Exception innerException)
            : base(message, innerException)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public MILSTD1553SourceNodeAlreadyExistsException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is thrown when the AddPackagesToLocations method is called but
    /// the collection is empty
    /// </summary>
    [Serializable]
    public class NoLocationsToAddException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public NoLocationsToAddException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public NoLocationsToAddException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        /// <param name="innerException">Inner exception</param>
        public NoLocationsToAddException(string message, Exception innerException) : base(message, innerException)
        { }

        //for serialization

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public NoLocationsToAddException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is raised when the HashBinary name provided does not refer to an existing HashBinary
    /// </summary>
    [Serializable]
    public class NonExistentHashBinaryException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public NonExistentHashBinaryException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public NonExistentHashBinaryException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        /// <param name="innerException">Inner exception</param>
        public NonExistentHashBinaryException(string message, Exception innerException)
            : base(message, innerException)
        { }

        //for serialization

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public NonExistentHashBinaryException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is raised when an attempt is made to load or return a nonexistent Pattern
    /// </summary>
    [Serializable]
    public class NonExistentPatternException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public NonExistentPatternException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public NonExistentPatternException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        /// <param name="innerException">Inner exception</param>
        public NonExistentPatternException(string message, Exception innerException)
            : base(message, innerException)
        { }

        //for serialization

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public NonExistentPatternException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is thrown when a SubAddressMap indexer is requested for a SubAddressMap
    /// that doesnt exist
    /// </summary>
    [Serializable]
    public class NonExistentSubaddressMapException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public NonExistentSubaddressMapException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public NonExistentSubaddressMapException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        /// <param name="innerException">Inner exception</param>
        public NonExistentSubaddressMapException(string message, Exception innerException)
            : base(message, innerException)
        { }

        //for serialization

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public NonExistentSubaddressMapException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is raised when an attempt is made to add a package that already exists
    /// </summary>
    [Serializable]
    public class PackageAlreadyExistsException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public PackageAlreadyExistsException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Excpetion Message</param>
        public PackageAlreadyExistsException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public PackageAlreadyExistsException(string message, Exception innerException)
            : base(message, innerException)
        { }

        //for serialization

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public PackageAlreadyExistsException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is thrown when an enumeration label already exists but another label is attempted
    /// to be added to the enumeration label collection
    /// </summary>
    [Serializable]
    public class DuplicateEnumerationLabelException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public DuplicateEnumerationLabelException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Excpetion Message</param>
        public DuplicateEnumerationLabelException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public DuplicateEnumerationLabelException(string message, Exception innerException)
            : base(message, innerException)
        { }

        //for serialization

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public DuplicateEnumerationLabelException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is thrown when an attempt is made to add an already existing
    /// Enumerationn element to an enumeration collection
    /// </summary>
    [Serializable]
    public class EnumerationAlreadyExistsException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public EnumerationAlreadyExistsException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Excpetion Message</param>
        public EnumerationAlreadyExistsException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public EnumerationAlreadyExistsException(string message, Exception innerException)
            : base(message, innerException)
        { }

        //for serialization

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public EnumerationAlreadyExistsException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// Thrown when an identifier being added already exists.
    /// </summary>
    [Serializable]
    public class IdentifierAlreadyExistsException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public IdentifierAlreadyExistsException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Excpetion Message</param>
        public IdentifierAlreadyExistsException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public IdentifierAlreadyExistsException(string message, Exception innerException)
            : base(message, innerException)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public IdentifierAlreadyExistsException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is thrown when a translation attempt is made on a link offset
    /// </summary>
    [Serializable]
    public class LinkOffsetNotSupportedException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public LinkOffsetNotSupportedException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Excpetion Message</param>
        public LinkOffsetNotSupportedException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        /// <param name="innerException">Inner exception</param>
        public LinkOffsetNotSupportedException(string message, Exception innerException) : base(message, innerException)
        { }

        //for serialization

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public LinkOffsetNotSupportedException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is raised when an attempt is made to load or return a nonexistent Enumeration
    /// </summary>
    [Serializable]
    public class NonExistentEnumerationException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public NonExistentEnumerationException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public NonExistentEnumerationException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        /// <param name="innerException">Inner exception</param>
        public NonExistentEnumerationException(string message, Exception innerException)
            : base(message, innerException)
        { }

        //for serialization

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public NonExistentEnumerationException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is raised when an attempt is made to load or return a nonexistent GapValue
    /// </summary>
    [Serializable]
    public class NonExistentGapValueException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public NonExistentGapValueException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public NonExistentGapValueException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        /// <param name="innerException">Inner exception</param>
        public NonExistentGapValueException(string message, Exception innerException)
            : base(message, innerException)
        { }

        //for serialization

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public NonExistentGapValueException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is thrown when a package location to be added to a window is 
    /// already occupied by a previously occupied bit
    /// </summary>
    [Serializable]
    public class PackageLocationOccupiedException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public PackageLocationOccupiedException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Exception message</param>
        public PackageLocationOccupiedException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception message</param>
        public PackageLocationOccupiedException(string message, Exception innerException)
            : base(message, innerException)
        { }

        //for serialization

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public PackageLocationOccupiedException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is raised when an attempt is made to add a sequencing element that already exists
    /// </summary>
    [Serializable]
    public class SequencingElementAlreadyExistsException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public SequencingElementAlreadyExistsException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Exception message</param>
        public SequencingElementAlreadyExistsException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception message</param>
        public SequencingElementAlreadyExistsException(string message, Exception innerException)
            : base(message, innerException)
        { }

        //for serialization

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public SequencingElementAlreadyExistsException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is thrown when an attempt is made to add a subaddressmap that already exists
    /// </summary>
    [Serializable]
    public class SubAddressMapAlreadyExistsException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public SubAddressMapAlreadyExistsException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public SubAddressMapAlreadyExistsException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public SubAddressMapAlreadyExistsException(string message, Exception innerException)
            : base(message, innerException)
        { }

        //for serialization

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public SubAddressMapAlreadyExistsException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// Thrown when, when reading an XidML file, if an unrecognised spwInetXPacket Type is found
    /// </summary>
    [Serializable]
    public class UnrecognisedINetXPacketTypeException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public UnrecognisedINetXPacketTypeException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Excpetion Message</param>
        public UnrecognisedINetXPacketTypeException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public UnrecognisedINetXPacketTypeException(string message, Exception innerException)
            : base(message, innerException)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public UnrecognisedINetXPacketTypeException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is thrown when an attempt is made to call a method that is
    /// marked as unsupported. This is generally reserved for cases where
    /// a method is exposed through a public interface but is considered unsafe.
    /// </summary>
    [Serializable]
    public class UnsupportedOperationException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public UnsupportedOperationException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Exception message</param>
        public UnsupportedOperationException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception message</param>
        public UnsupportedOperationException(string message, Exception innerException)
            : base(message, innerException)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public UnsupportedOperationException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is thrown when an attempt is made to add a window that already exists
    /// </summary>
    [Serializable]
    public class WindowAlreadyExistsException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public WindowAlreadyExistsException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Exception message</param>
        public WindowAlreadyExistsException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception message</param>
        public WindowAlreadyExistsException(string message, Exception innerException)
            : base(message, innerException)
        { }

        //for serialization

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public WindowAlreadyExistsException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is raised when an attempt is made to load or return a nonexistent Window
    /// </summary>
    [Serializable]
    public class NonExistentWindowException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public NonExistentWindowException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Exception message</param>
        public NonExistentWindowException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="innerException">Inner exception</param>
        public NonExistentWindowException(string message, Exception innerException)
            : base(message, innerException)
        { }

        //for serialization

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public NonExistentWindowException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is thrown when a InputParameter indexer is requested for a InputParameter
    /// that doesnt exist.
    /// </summary>
    [Serializable]
    public class NonExistentInputParameterException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public NonExistentInputParameterException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Excpetion Message</param>
        public NonExistentInputParameterException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public NonExistentInputParameterException(string message, Exception innerException)
            : base(message, innerException)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public NonExistentInputParameterException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is thrown when an attempt is made to add an input that already exists
    /// </summary>
    [Serializable]
    public class InputParameterAlreadyExistsException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public InputParameterAlreadyExistsException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public InputParameterAlreadyExistsException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public InputParameterAlreadyExistsException(string message, Exception innerException)
            : base(message, innerException)
        { }

        //for serialization

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public InputParameterAlreadyExistsException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is thrown when a Process is attempted to be added to a WindowProcessExternalNode
    /// when that process already exists in the node.
    /// </summary>
    [Serializable]
    public class DuplicateProcessException : IXVIVELException
    {
        /// <summary>
        /// Gets or sets the process name
        /// </summary>
        public string ProcessName { get; set; }

        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public DuplicateProcessException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public DuplicateProcessException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        /// <param name="innerException">Inner exception</param>
        public DuplicateProcessException(string message, Exception innerException)
            : base(message, innerException)
        { }

        //for serialization

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public DuplicateProcessException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// Thrown when the name of a nonexistent process is requested.
    /// </summary>
    [Serializable]
    public class NonExistentProcessException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public NonExistentProcessException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Exception message</param>
        public NonExistentProcessException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="innerException">Inner exception</param>
        public NonExistentProcessException(string message, Exception innerException)
            : base(message, innerException)
        { }

        //for serialization

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public NonExistentProcessException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is thrown by the WildCard class when an exception occurs
    /// </summary>
    [Serializable]
    public class NotAValidWildcardValueException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public NotAValidWildcardValueException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Excpetion Message</param>
        public NotAValidWildcardValueException(string message) : base(message)
        { }


        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public NotAValidWildcardValueException(string message, Exception innerException)
            : base(message, innerException)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public NotAValidWildcardValueException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is thrown by the MACAddress class when an exception occurs
    /// </summary>
    [Serializable]
    public class NotAValidMACAddressException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public NotAValidMACAddressException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Excpetion Message</param>
        public NotAValidMACAddressException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public NotAValidMACAddressException(string message, Exception innerException)
            : base(message, innerException)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public NotAValidMACAddressException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// This exception is thrown by the IPAddress class when an exception occurs
    /// </summary>
    [Serializable]
    public class NotAValidIPAddressException : IXVIVELException
    {
        /// <summary>
        /// Initializes an instance of this class and sets the default values.
        /// </summary>
        public NotAValidIPAddressException()
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the Message property.
        /// </summary>
        /// <param name="message">Excpetion Message</param>
        public NotAValidIPAddressException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the values of the message and
        /// inner exception propertys.
        /// </summary>
        /// <param name="message">Exception Message</param>
        public NotAValidIPAddressException(string message, Exception innerException)
            : base(message, innerException)
        { }

        /// <summary>
        /// Initializes an instance of this class and sets the value of the data of a serialized exception
        /// </summary>
        /// <param name="information">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public NotAValidIPAddressException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }
}

/*
 * Declares exception types for the XidML namespace, each a thin subclass of IXVIVELException that
 * passes four constructor shapes straight to the base. A throw site picks the type that names the
 * failure. A handler then catches that type, or the shared base to cover them all. Nothing here
 * holds state shared between types or needs calls in a set order. Five types add a settable name
 * property that the thrower fills after construction. DuplicateComponentNameException alone writes
 * its extra value into SerializationInfo in GetObjectData and reads it back under the same key in
 * its serialization constructor.
 */
using IXVIVEL.ExceptionHandling;
using System;
using System.Runtime.Serialization;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Every type in this file derives from IXVIVELException and offers the same four constructors.
    /// Callers can catch one specific problem, or catch the shared base type to handle any of them.
    /// </summary>
    [Serializable()]
    public class MACAddressAlreadyExistsException:IXVIVEL.ExceptionHandling.IXVIVELException
    {
        /// <summary>
        /// The parameterless constructor leaves the message to whatever default the base type
        /// supplies.
        /// </summary>
        public MACAddressAlreadyExistsException() : base() { }
        /// <summary>
        /// The message is handed unchanged to the matching IXVIVELException constructor. This type
        /// stores nothing of its own, so the message is the only place any detail about the failure
        /// can be recorded.
        /// </summary>
        public MACAddressAlreadyExistsException(string message) : base(message) { }
        /// <summary>
        /// Passing the lower-level exception as innerException keeps its stack trace reachable from
        /// the one that is rethrown.
        /// </summary>
        public MACAddressAlreadyExistsException(string message, System.Exception innerException) : base(message, innerException) { }
        /// <summary>
        /// The serialization constructor is what the runtime calls to rebuild the exception from a
        /// SerializationInfo. It has to chain to the base so that message and inner exception are
        /// restored.
        /// </summary>
        public MACAddressAlreadyExistsException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// Thrown when a destination that a package already has is added to it again.
    /// </summary>
    [Serializable()]
    public class PackageDestinationAlreadyExistsException: IXVIVEL.ExceptionHandling.IXVIVELException
    {
        /// <summary>
        /// A public parameterless constructor lets this type satisfy a generic new() constraint.
        /// The instance made that way names no destination and carries only the base type's default
        /// message.
        /// </summary>
        public PackageDestinationAlreadyExistsException() : base() {}
        public PackageDestinationAlreadyExistsException(string message):base(message) {}
        public PackageDestinationAlreadyExistsException(string message, System.Exception innerException) : base(message, innerException) {} 
        /// <summary>
        /// The runtime finds this constructor by its exact parameter list when deserializing.
        /// Changing the signature would make rebuilding a serialized instance fail.
        /// </summary>
        public PackageDestinationAlreadyExistsException(SerializationInfo information, StreamingContext context) : base(information, context) {}
    }

    /// <summary>
    /// Thrown when a source that a package already has is added to it again.
    /// </summary>
    [Serializable()]
    public class PackageSourceAlreadyExistsException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        /// <summary>
        /// The members mirror PackageDestinationAlreadyExistsException exactly. Keeping the two as
        /// separate types lets a handler treat a repeated source differently from a repeated
        /// destination.
        /// </summary>
        public PackageSourceAlreadyExistsException() : base() { }
        public PackageSourceAlreadyExistsException(string message) : base(message) { }
        public PackageSourceAlreadyExistsException(string message, System.Exception innerException) : base(message, innerException) { }
        /// <summary>
        /// The StreamingContext is passed through untouched. This type reads nothing extra from the
        /// SerializationInfo, so everything restored comes from the base.
        /// </summary>
        public PackageSourceAlreadyExistsException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }


    /// <summary>
    /// Thrown when a package is referenced a second time where only one reference to it is allowed.
    /// </summary>
    [Serializable()]
    public class DuplicatePackageReferenceException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        /// <summary>
        /// Catch clauses for this or any other type here must come before a catch for
        /// IXVIVELException. If the base comes first, the compiler rejects the later, more specific
        /// clause as unreachable.
        /// </summary>
        public DuplicatePackageReferenceException() : base() { }
        public DuplicatePackageReferenceException(string message) : base(message) { }
        /// <summary>
        /// An innerException of null goes to the base as it is, because this constructor does no
        /// check of its own.
        /// </summary>
        public DuplicatePackageReferenceException(string message, System.Exception innerException) : base(message, innerException) { }
        public DuplicatePackageReferenceException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// Carries the offending input name in ParameterName as well as in the message.
    /// </summary>
    [Serializable()]
    public class DuplicateAlgorithmInputParameterNameException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        /// <summary>
        /// This property is set by the thrower after construction, and none of the constructors
        /// fill it. It stays null unless it is assigned.
        /// </summary>
        public String ParameterName { get; set; }

        /// <summary>
        /// With no arguments, Message is left to the base default and ParameterName stays null.
        /// </summary>
        public DuplicateAlgorithmInputParameterNameException() : base() { }
        /// <summary>
        /// No overload takes the name, so it is set as a separate step, for example new
        /// DuplicateAlgorithmInputParameterNameException(msg) { ParameterName = name }. Until then,
        /// a handler sees null.
        /// </summary>
        public DuplicateAlgorithmInputParameterNameException(string message) : base(message) { }
        public DuplicateAlgorithmInputParameterNameException(string message, System.Exception innerException) : base(message, innerException) { }
        public DuplicateAlgorithmInputParameterNameException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// Carries the offending output name in ParameterName as well as in the message.
    /// </summary>
    [Serializable()]
    public class DuplicateAlgorithmOutputParameterNameException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        /// <summary>
        /// This property is set by the thrower after construction and stays null unless it is
        /// assigned.
        /// </summary>
        public String ParameterName { get; set; }

        /// <summary>
        /// This type is kept apart from the input-side type so a catch block can tell which side of
        /// an algorithm held the repeated name. Catching IXVIVELException covers both, but it also
        /// traps every other type here.
        /// </summary>
        public DuplicateAlgorithmOutputParameterNameException() : base() { }
        public DuplicateAlgorithmOutputParameterNameException(string message) : base(message) { }
        public DuplicateAlgorithmOutputParameterNameException(string message, System.Exception innerException) : base(message, innerException) { }
        public DuplicateAlgorithmOutputParameterNameException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// ChannelName holds the name of the clashing channel group, despite the property name.
    /// </summary>
    [Serializable()]
    public class DuplicateChannelGroupNameException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        /// <summary>
        /// This property is set by the thrower after construction and stays null unless it is
        /// assigned.
        /// </summary>
        public String ChannelName { get; set; }


        /// <summary>
        /// ChannelName stays null after any of these constructors. A handler that reads it should
        /// allow for null before using it as a group name.
        /// </summary>
        public DuplicateChannelGroupNameException() : base() { }
        public DuplicateChannelGroupNameException(string message) : base(message) { }
        public DuplicateChannelGroupNameException(string message, System.Exception innerException) : base(message, innerException) { }
        public DuplicateChannelGroupNameException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// Thrown when a channel name is already in use. ChannelName can carry the clashing name.
    /// </summary>
    [Serializable()]
    public class DuplicateChannelNameException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        /// <summary>
        /// The auto-property has no initializer, so it starts null.
        /// DuplicateComponentNameException's name, by contrast, starts as an empty string.
        /// </summary>
        public String ChannelName { get; set; }
        public DuplicateChannelNameException() : base() { }
        /// <summary>
        /// This type and DuplicateChannelGroupNameException both expose ChannelName, but they share
        /// no type below IXVIVELException. Code that reads the property must cast to one of them
        /// specifically.
        /// </summary>
        public DuplicateChannelNameException(string message) : base(message) { }
        public DuplicateChannelNameException(string message, System.Exception innerException) : base(message, innerException) { }
        public DuplicateChannelNameException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }


    /// <summary>
    /// This is the only type here that keeps its extra detail in an explicit backing field. It
    /// reads that field back in its serialization constructor.
    /// </summary>
    [Serializable()]
    public class DuplicateComponentNameException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        /// <summary>
        /// Starts as an empty string rather than null, so reading ComponentName never yields null
        /// unless null is assigned.
        /// </summary>
        private String mComponentName = "";
        /// <summary>
        /// Neither accessor validates anything. Any string, null included, is stored and returned
        /// exactly as given.
        /// </summary>
        public String ComponentName 
        {
            get
            {
                return mComponentName;
            }
            set
            {
                mComponentName = value;
            }
        }

        /// <summary>
        /// None of the first three constructors touch mComponentName, so ComponentName reads as the
        /// empty string from the field initializer until it is set.
        /// </summary>
        public DuplicateComponentNameException() : base() { }
        /// <summary>
        /// ComponentName is not taken from the message. A message that mentions a component still
        /// leaves the property empty.
        /// </summary>
        public DuplicateComponentNameException(string message) : base(message) { }
        public DuplicateComponentNameException(string message, System.Exception innerException) : base(message, innerException) { }
        /// <summary>
        /// The base constructor runs first and restores message and inner exception. The body then
        /// restores the component name.
        /// </summary>
        public DuplicateComponentNameException(SerializationInfo information, StreamingContext context) : base(information, context) 
        {
            // This key must match the one written in GetObjectData exactly, because
            // SerializationInfo.GetString throws a SerializationException when no entry has that
            // name. Renaming only one side breaks deserialization. For example, an instance whose
            // ComponentName is "Valve2" is written under "ComponentName" and comes back here as
            // "Valve2".
            mComponentName = information.GetString("ComponentName");
        }

        /// <summary>
        /// Without this override, nothing in this type would write the ComponentName entry that the
        /// serialization constructor reads.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Calling the base first lets it store its own values before this type adds its key.
            // Leaving the call out would drop those values from the serialized data.
            base.GetObjectData(info, context);
            // A null name is stored as null and read back as null by GetString. The empty-string
            // default holds only for instances built by the other constructors.
            info.AddValue("ComponentName", mComponentName);
        }
    }

    /// <summary>
    /// Unlike the name types that expose a property, this one carries only a message. The clashing
    /// content parameter name is therefore visible only through the message text.
    /// </summary>
    [Serializable()]
    public class DuplicateContentParameterNameException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        public DuplicateContentParameterNameException() : base() { }
        public DuplicateContentParameterNameException(string message) : base(message) { }
        public DuplicateContentParameterNameException(string message, System.Exception innerException) : base(message, innerException) { }
        public DuplicateContentParameterNameException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }


    /// <summary>
    /// Thrown when the same algorithm is added more than once as an input.
    /// </summary>
    [Serializable()]
    public class DuplicateInputAlgorithmException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        /// <summary>
        /// A repeated input algorithm is a different failure from a repeated input parameter name.
        /// That case has its own type with a ParameterName property, and this type has no such
        /// property.
        /// </summary>
        public DuplicateInputAlgorithmException() : base() { }
        public DuplicateInputAlgorithmException(string message) : base(message) { }
        public DuplicateInputAlgorithmException(string message, System.Exception innerException) : base(message, innerException) { }
        public DuplicateInputAlgorithmException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// This type pairs with NonExistentInstrumentSettingsExceptions further down. This one is for
    /// settings already present, that one for settings that cannot be found. The plural spelling is
    /// part of both type names.
    /// </summary>
    [Serializable()]
    public class DuplicateInstrumentSettingsExceptions : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        public DuplicateInstrumentSettingsExceptions() : base() { }
        public DuplicateInstrumentSettingsExceptions(string message) : base(message) { }
        public DuplicateInstrumentSettingsExceptions(string message, System.Exception innerException) : base(message, innerException) { }
        public DuplicateInstrumentSettingsExceptions(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// Thrown when two package contents would occupy the same location.
    /// </summary>
    [Serializable()]
    public class DuplicatePackageContentLocationException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        /// <summary>
        /// There is no property for the location, so two clashing contents can be told apart only
        /// through the message text.
        /// </summary>
        public DuplicatePackageContentLocationException() : base() { }
        public DuplicatePackageContentLocationException(string message) : base(message) { }
        public DuplicatePackageContentLocationException(string message, System.Exception innerException) : base(message, innerException) { }
        public DuplicatePackageContentLocationException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// This type has the same shape as InvalidPacketSequenceNameException, but the two are distinct
    /// types. A catch for one never traps the other.
    /// </summary>
    [Serializable()]
    public class DuplicatePacketSequenceNameException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        public DuplicatePacketSequenceNameException() : base() { }
        public DuplicatePacketSequenceNameException(string message) : base(message) { }
        public DuplicatePacketSequenceNameException(string message, System.Exception innerException) : base(message, innerException) { }
        public DuplicatePacketSequenceNameException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// The difference from InvalidSettingNameException lies only in the type itself, which is what
    /// a handler matches on. Neither adds members to the four forwarding constructors.
    /// </summary>
    [Serializable()]
    public class DuplicateSettingNameException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        public DuplicateSettingNameException() : base() { }
        public DuplicateSettingNameException(string message) : base(message) { }
        public DuplicateSettingNameException(string message, System.Exception innerException) : base(message, innerException) { }
        public DuplicateSettingNameException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// Snarfer names appear in this type and in InvalidSnarferNameException. Neither adds members,
    /// so they differ only in which catch clause matches them.
    /// </summary>
    [Serializable()]
    public class DuplicateSnarferNameException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        public DuplicateSnarferNameException() : base() { }
        public DuplicateSnarferNameException(string message) : base(message) { }
        public DuplicateSnarferNameException(string message, System.Exception innerException) : base(message, innerException) { }
        public DuplicateSnarferNameException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// The type carries nothing beyond its message. Whoever throws it has to write the clashing
    /// specification name into that message.
    /// </summary>
    [Serializable()]
    public class DuplicateSpecificationNameException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        public DuplicateSpecificationNameException() : base() { }
        public DuplicateSpecificationNameException(string message) : base(message) { }
        public DuplicateSpecificationNameException(string message, System.Exception innerException) : base(message, innerException) { }
        public DuplicateSpecificationNameException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// Thrown when a reference to an instrument is present but holds nothing to resolve.
    /// </summary>
    [Serializable()]
    public class EmptyInstrumentReferenceException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        /// <summary>
        /// EmptyInstrumentReferenceException, InvalidInstrumentReferenceException and
        /// NonExistentInstrumentException are unrelated siblings under IXVIVELException. Catching
        /// one of them does not trap the others.
        /// </summary>
        public EmptyInstrumentReferenceException() : base() { }
        public EmptyInstrumentReferenceException(string message) : base(message) { }
        public EmptyInstrumentReferenceException(string message, System.Exception innerException) : base(message, innerException) { }
        public EmptyInstrumentReferenceException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// Thrown when an event is used while event notification has not been enabled.
    /// </summary>
    [Serializable()]
    public class EventNotificationNotEnabledException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        /// <summary>
        /// Like most types here, it adds no members. Anything a handler needs to know about the
        /// event involved must be written into the message.
        /// </summary>
        public EventNotificationNotEnabledException() : base() { }
        public EventNotificationNotEnabledException(string message) : base(message) { }
        public EventNotificationNotEnabledException(string message, System.Exception innerException) : base(message, innerException) { }
        public EventNotificationNotEnabledException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }


    /// <summary>
    /// Thrown when a file being read is not a XidML document.
    /// </summary>
    [Serializable()]
    public class FileNotXidMLException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        /// <summary>
        /// When a lower-level read error is the cause, use the two-argument form. The XidML-level
        /// message then sits on top, and the reader's own diagnostics stay available through the
        /// inner exception.
        /// </summary>
        public FileNotXidMLException() : base() { }
        public FileNotXidMLException(string message) : base(message) { }
        public FileNotXidMLException(string message, System.Exception innerException) : base(message, innerException) { }
        public FileNotXidMLException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// Thrown when the time tags of parameters cannot be combined.
    /// </summary>
    [Serializable()]
    public class IncompatibleParameterTimeTagExceptionType : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        /// <summary>
        /// Although the name ends in ExceptionType, this is an exception class that is thrown and
        /// caught like the others.
        /// </summary>
        public IncompatibleParameterTimeTagExceptionType() : base() { }
        public IncompatibleParameterTimeTagExceptionType(string message) : base(message) { }
        public IncompatibleParameterTimeTagExceptionType(string message, System.Exception innerException) : base(message, innerException) { }
        public IncompatibleParameterTimeTagExceptionType(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// Thrown when an index that is already defined is added again.
    /// </summary>
    [Serializable()]
    public class IndexAlreadyExistsException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        /// <summary>
        /// This type is the counterpart of NonExistentIndexException. This one reports adding an
        /// index that is present, that one looking up an index that is absent.
        /// </summary>
        public IndexAlreadyExistsException() : base() { }
        public IndexAlreadyExistsException(string message) : base(message) { }
        public IndexAlreadyExistsException(string message, System.Exception innerException) : base(message, innerException) { }
        public IndexAlreadyExistsException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// Thrown when a location that already exists is defined again.
    /// </summary>
    [Serializable()]
    public class InstrumentLocationAlreadyExistsException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        /// <summary>
        /// The lookup counterpart is NonExistentInstrumentLocationException. A handler that covers
        /// both adding and finding locations needs both types, or the shared base.
        /// </summary>
        public InstrumentLocationAlreadyExistsException() : base() { }
        public InstrumentLocationAlreadyExistsException(string message) : base(message) { }
        public InstrumentLocationAlreadyExistsException(string message, System.Exception innerException) : base(message, innerException) { }
        public InstrumentLocationAlreadyExistsException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// Thrown when an instrument is placed at a location that another instrument already fills.
    /// This differs from InstrumentLocationAlreadyExistsException, which is about defining the
    /// location itself.
    /// </summary>
    [Serializable()]
    public class InstrumentLocationOccupiedException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        public InstrumentLocationOccupiedException() : base() { }
        public InstrumentLocationOccupiedException(string message) : base(message) { }
        public InstrumentLocationOccupiedException(string message, System.Exception innerException) : base(message, innerException) { }
        public InstrumentLocationOccupiedException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// This type is separate from DuplicateChannelNameException and has no ChannelName property.
    /// The rejected name travels only in the message.
    /// </summary>
    [Serializable()]
    public class InvalidChannelNameException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        public InvalidChannelNameException() : base() { }
        public InvalidChannelNameException(string message) : base(message) { }
        public InvalidChannelNameException(string message, System.Exception innerException) : base(message, innerException) { }
        public InvalidChannelNameException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// The component-name types split the same way: DuplicateComponentNameException carries the
    /// name in a serialized property, while this one has only its message.
    /// </summary>
    [Serializable()]
    public class InvalidComponentNameException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        public InvalidComponentNameException() : base() { }
        public InvalidComponentNameException(string message) : base(message) { }
        public InvalidComponentNameException(string message, System.Exception innerException) : base(message, innerException) { }
        public InvalidComponentNameException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// This type reports a bad component type rather than a bad name. The invalid-component types
    /// share no base below IXVIVELException, so a handler that wants both must catch each one or
    /// the common base.
    /// </summary>
    [Serializable()]
    public class InvalidComponentTypeException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        public InvalidComponentTypeException() : base() { }
        public InvalidComponentTypeException(string message) : base(message) { }
        public InvalidComponentTypeException(string message, System.Exception innerException) : base(message, innerException) { }
        public InvalidComponentTypeException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }
    /// <summary>
    /// The attribute applies to InvalidInstrumentLocationException. The blank line between them
    /// does not change that.
    /// </summary>
    [Serializable()]

    public class InvalidInstrumentLocationException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        public InvalidInstrumentLocationException() : base() { }
        public InvalidInstrumentLocationException(string message) : base(message) { }
        public InvalidInstrumentLocationException(string message, System.Exception innerException) : base(message, innerException) { }
        public InvalidInstrumentLocationException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// This type is distinct from InvalidInstrumentLocationException, which covers the location
    /// itself, while this one covers its name. Neither derives from the other.
    /// </summary>
    [Serializable()]
    public class InvalidInstrumentLocationNameException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        public InvalidInstrumentLocationNameException() : base() { }
        public InvalidInstrumentLocationNameException(string message) : base(message) { }
        public InvalidInstrumentLocationNameException(string message, System.Exception innerException) : base(message, innerException) { }
        public InvalidInstrumentLocationNameException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// Thrown when a reference does not point at a valid instrument.
    /// </summary>
    [Serializable()]
    public class InvalidInstrumentReferenceException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        /// <summary>
        /// Only the message records which reference failed. That holds for every type here except
        /// the five that add a name property.
        /// </summary>
        public InvalidInstrumentReferenceException() : base() { }
        public InvalidInstrumentReferenceException(string message) : base(message) { }
        public InvalidInstrumentReferenceException(string message, System.Exception innerException) : base(message, innerException) { }
        public InvalidInstrumentReferenceException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// This type pairs with InvalidPackageCoordinateTypeException below. The first rejects a
    /// coordinate's name, the second its type.
    /// </summary>
    [Serializable()]
    public class InvalidPackageCoordinateNameException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        public InvalidPackageCoordinateNameException() : base() { }
        public InvalidPackageCoordinateNameException(string message) : base(message) { }
        public InvalidPackageCoordinateNameException(string message, System.Exception innerException) : base(message, innerException) { }
        public InvalidPackageCoordinateNameException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }


    /// <summary>
    /// Thrown when a package coordinate has a type that is not accepted.
    /// </summary>
    public class InvalidPackageCoordinateTypeException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        public InvalidPackageCoordinateTypeException() : base() { }
        public InvalidPackageCoordinateTypeException(string message) : base(message) { }
        public InvalidPackageCoordinateTypeException(string message, System.Exception innerException) : base(message, innerException) { }
        public InvalidPackageCoordinateTypeException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// This type is for a packet sequence name that is rejected. A name that is merely repeated is
    /// covered by DuplicatePacketSequenceNameException.
    /// </summary>
    [Serializable()]
    public class InvalidPacketSequenceNameException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        public InvalidPacketSequenceNameException() : base() { }
        public InvalidPacketSequenceNameException(string message) : base(message) { }
        public InvalidPacketSequenceNameException(string message, System.Exception innerException) : base(message, innerException) { }
        public InvalidPacketSequenceNameException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// Thrown when a reference is of a kind that is not accepted where it is used.
    /// </summary>
    [Serializable()]
    public class InvalidReferenceTypeException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        public InvalidReferenceTypeException() : base() { }
        public InvalidReferenceTypeException(string message) : base(message) { }
        public InvalidReferenceTypeException(string message, System.Exception innerException) : base(message, innerException) { }
        public InvalidReferenceTypeException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    [Serializable()]
    public class InvalidSettingNameException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        public InvalidSettingNameException() : base() { }
        public InvalidSettingNameException(string message) : base(message) { }
        public InvalidSettingNameException(string message, System.Exception innerException) : base(message, innerException) { }
        public InvalidSettingNameException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    [Serializable()]
    public class InvalidSnarferNameException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        public InvalidSnarferNameException() : base() { }
        public InvalidSnarferNameException(string message) : base(message) { }
        public InvalidSnarferNameException(string message, System.Exception innerException) : base(message, innerException) { }
        public InvalidSnarferNameException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// This type completes the pair with DuplicateSpecificationNameException. Both forward all four
    /// constructors to the base and add no state.
    /// </summary>
    [Serializable()]
    public class InvalidSpecificationNameException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        public InvalidSpecificationNameException() : base() { }
        public InvalidSpecificationNameException(string message) : base(message) { }
        public InvalidSpecificationNameException(string message, System.Exception innerException) : base(message, innerException) { }
        public InvalidSpecificationNameException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// Thrown when a path into nested sub groups cannot be followed.
    /// </summary>
    [Serializable()]
    public class InvalidSubGroupPathException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        /// <summary>
        /// The type adds no members, so the path that could not be followed can only be reported
        /// through the message.
        /// </summary>
        public InvalidSubGroupPathException() : base() { }
        public InvalidSubGroupPathException(string message) : base(message) { }
        public InvalidSubGroupPathException(string message, System.Exception innerException) : base(message, innerException) { }
        public InvalidSubGroupPathException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// Thrown when a link is referenced a second time where only one reference to it is allowed.
    /// </summary>
    [Serializable()]
    public class LinkReferenceAlreadyExistsException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        /// <summary>
        /// This type has the same shape as MessageReferenceAlreadyExistsException below and differs
        /// only in type. Each needs its own catch clause if the two are to be handled differently.
        /// </summary>
        public LinkReferenceAlreadyExistsException() : base() { }
        public LinkReferenceAlreadyExistsException(string message) : base(message) { }
        public LinkReferenceAlreadyExistsException(string message, System.Exception innerException) : base(message, innerException) { }
        public LinkReferenceAlreadyExistsException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }


    [Serializable()]
    public class MessageReferenceAlreadyExistsException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        public MessageReferenceAlreadyExistsException() : base() { }
        public MessageReferenceAlreadyExistsException(string message) : base(message) { }
        public MessageReferenceAlreadyExistsException(string message, System.Exception innerException) : base(message, innerException) { }
        public MessageReferenceAlreadyExistsException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// Thrown when an operation needs a balance settings element that is not present.
    /// </summary>
    [Serializable()]
    public class NoBalanceSettingsElementException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        /// <summary>
        /// The type derives directly from IXVIVELException, not from any of the NonExistent types,
        /// so catching those does not trap it.
        /// </summary>
        public NoBalanceSettingsElementException() : base() { }
        public NoBalanceSettingsElementException(string message) : base(message) { }
        public NoBalanceSettingsElementException(string message, System.Exception innerException) : base(message, innerException) { }
        public NoBalanceSettingsElementException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// Thrown when package content has no parameter name to go by.
    /// </summary>
    [Serializable()]
    public class NoContentParameterNameException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        /// <summary>
        /// This type reports a parameter name that is missing, while
        /// DuplicateContentParameterNameException reports one given twice. The two types are
        /// unrelated.
        /// </summary>
        public NoContentParameterNameException() : base() { }
        public NoContentParameterNameException(string message) : base(message) { }
        public NoContentParameterNameException(string message, System.Exception innerException) : base(message, innerException) { }
        public NoContentParameterNameException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// NoInstrumentFoundException and NonExistentInstrumentException have identical shapes. Code
    /// that throws or catches a missing instrument must choose between them by type, because
    /// nothing else sets them apart.
    /// </summary>
    [Serializable()]
    public class NoInstrumentFoundException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        public NoInstrumentFoundException() : base() { }
        public NoInstrumentFoundException(string message) : base(message) { }
        public NoInstrumentFoundException(string message, System.Exception innerException) : base(message, innerException) { }
        public NoInstrumentFoundException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// Thrown when a reference points outside the document where a document reference is needed.
    /// </summary>
    [Serializable()]
    public class NonDocumentReferenceException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        public NonDocumentReferenceException() : base() { }
        public NonDocumentReferenceException(string message) : base(message) { }
        public NonDocumentReferenceException(string message, System.Exception innerException) : base(message, innerException) { }
        public NonDocumentReferenceException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }


    /// <summary>
    /// The NonExistent types report a lookup by name, index or address that found nothing. Each one
    /// names the kind of item that was sought.
    /// </summary>
    [Serializable()]
    public class NonExistentAlgorithmInputParameterException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        /// <summary>
        /// This type pairs with NonExistentAlgorithmOutputParameterException. Unlike the
        /// duplicate-name pair earlier, neither has a ParameterName property.
        /// </summary>
        public NonExistentAlgorithmInputParameterException() : base() { }
        public NonExistentAlgorithmInputParameterException(string message) : base(message) { }
        public NonExistentAlgorithmInputParameterException(string message, System.Exception innerException) : base(message, innerException) { }
        public NonExistentAlgorithmInputParameterException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    [Serializable()]
    public class NonExistentAlgorithmOutputParameterException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        public NonExistentAlgorithmOutputParameterException() : base() { }
        public NonExistentAlgorithmOutputParameterException(string message) : base(message) { }
        public NonExistentAlgorithmOutputParameterException(string message, System.Exception innerException) : base(message, innerException) { }
        public NonExistentAlgorithmOutputParameterException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    [Serializable()]
    public class NonExistentAttributeException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        public NonExistentAttributeException() : base() { }
        public NonExistentAttributeException(string message) : base(message) { }
        public NonExistentAttributeException(string message, System.Exception innerException) : base(message, innerException) { }
        public NonExistentAttributeException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// NonExistentChannelException and NonExistentChannelGroupException are separate siblings. A
    /// catch for a missing channel does not trap a missing group.
    /// </summary>
    [Serializable()]
    public class NonExistentChannelException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        public NonExistentChannelException() : base() { }
        public NonExistentChannelException(string message) : base(message) { }
        public NonExistentChannelException(string message, System.Exception innerException) : base(message, innerException) { }
        public NonExistentChannelException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }


    [Serializable()]
    public class NonExistentChannelGroupException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        public NonExistentChannelGroupException() : base() { }
        public NonExistentChannelGroupException(string message) : base(message) { }
        public NonExistentChannelGroupException(string message, System.Exception innerException) : base(message, innerException) { }
        public NonExistentChannelGroupException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    [Serializable()]
    public class NonExistentDestinationFormatException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        public NonExistentDestinationFormatException() : base() { }
        public NonExistentDestinationFormatException(string message) : base(message) { }
        public NonExistentDestinationFormatException(string message, System.Exception innerException) : base(message, innerException) { }
        public NonExistentDestinationFormatException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    [Serializable()]
    public class NonExistentFragmentMapException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        public NonExistentFragmentMapException() : base() { }
        public NonExistentFragmentMapException(string message) : base(message) { }
        public NonExistentFragmentMapException(string message, System.Exception innerException) : base(message, innerException) { }
        public NonExistentFragmentMapException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }


    /// <summary>
    /// This type is the counterpart of IndexAlreadyExistsException, for an index that cannot be
    /// found.
    /// </summary>
    [Serializable()]
    public class NonExistentIndexException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        public NonExistentIndexException() : base() { }
        public NonExistentIndexException(string message) : base(message) { }
        public NonExistentIndexException(string message, System.Exception innerException) : base(message, innerException) { }
        public NonExistentIndexException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    [Serializable()]
    public class NonExistentInstrumentException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        public NonExistentInstrumentException() : base() { }
        public NonExistentInstrumentException(string message) : base(message) { }
        public NonExistentInstrumentException(string message, System.Exception innerException) : base(message, innerException) { }
        public NonExistentInstrumentException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// This type is the lookup counterpart of InstrumentLocationAlreadyExistsException and
    /// InstrumentLocationOccupiedException, for a location that cannot be found.
    /// </summary>
    [Serializable()]
    public class NonExistentInstrumentLocationException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        public NonExistentInstrumentLocationException() : base() { }
        public NonExistentInstrumentLocationException(string message) : base(message) { }
        public NonExistentInstrumentLocationException(string message, System.Exception innerException) : base(message, innerException) { }
        public NonExistentInstrumentLocationException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }


    /// <summary>
    /// This is the second half of the pair that begins with DuplicateInstrumentSettingsExceptions,
    /// and it shares that type's plural spelling.
    /// </summary>
    [Serializable()]
    public class NonExistentInstrumentSettingsExceptions : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        public NonExistentInstrumentSettingsExceptions() : base() { }
        public NonExistentInstrumentSettingsExceptions(string message) : base(message) { }
        public NonExistentInstrumentSettingsExceptions(string message, System.Exception innerException) : base(message, innerException) { }
        public NonExistentInstrumentSettingsExceptions(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    [Serializable()]
    public class NonExistentInterconnectException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        public NonExistentInterconnectException() : base() { }
        public NonExistentInterconnectException(string message) : base(message) { }
        public NonExistentInterconnectException(string message, System.Exception innerException) : base(message, innerException) { }
        public NonExistentInterconnectException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// This is the general case, for a missing item whose kind has no dedicated exception type.
    /// </summary>
    [Serializable()]
    public class NonExistentItemException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        /// <summary>
        /// The type shares only IXVIVELException with the specific NonExistent types, so a catch
        /// for it does not trap them. A handler for any missing item must catch each type or the
        /// base.
        /// </summary>
        public NonExistentItemException() : base() { }
        public NonExistentItemException(string message) : base(message) { }
        public NonExistentItemException(string message, System.Exception innerException) : base(message, innerException) { }
        public NonExistentItemException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    [Serializable()]
    public class NonExistentLinkException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        public NonExistentLinkException() : base() { }
        public NonExistentLinkException(string message) : base(message) { }
        public NonExistentLinkException(string message, System.Exception innerException) : base(message, innerException) { }
        public NonExistentLinkException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// This type differs from NonExistentLinkException in what is missing, the reference rather
    /// than the link. It pairs with LinkReferenceAlreadyExistsException.
    /// </summary>
    [Serializable()]
    public class NonExistentLinkReferenceException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        public NonExistentLinkReferenceException() : base() { }
        public NonExistentLinkReferenceException(string message) : base(message) { }
        public NonExistentLinkReferenceException(string message, System.Exception innerException) : base(message, innerException) { }
        public NonExistentLinkReferenceException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// This type pairs with MACAddressAlreadyExistsException at the top of the file. Neither holds
    /// the address in a property.
    /// </summary>
    [Serializable()]
    public class NonExistentMACAddressException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        public NonExistentMACAddressException() : base() { }
        public NonExistentMACAddressException(string message) : base(message) { }
        public NonExistentMACAddressException(string message, System.Exception innerException) : base(message, innerException) { }
        public NonExistentMACAddressException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }


    /// <summary>
    /// Thrown when no package content is found at the requested location. It is the counterpart of
    /// DuplicatePackageContentLocationException.
    /// </summary>
    [Serializable()]
    public class NonExistentPackageContentLocationException : IXVIVEL.ExceptionHandling.IXVIVELException
    {
        /// <summary>
        /// The four constructors forward exactly as the others do, with no extra state to save or
        /// restore.
        /// </summary>
        public NonExistentPackageContentLocationException() : base() { }
        public NonExistentPackageContentLocationException(string message) : base(message) { }
        public NonExistentPackageContentLocationException(string message, System.Exception innerException) : base(message, innerException) { }
        public NonExistentPackageContentLocationException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

}

using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace IXVIVEL.Utilities.CommandLine
{
  /// <summary>
  /// The IXVIVEL.Utilities.CommandLine namespace contains a class capable
  /// of processing a command line and extracting arguments according
  /// to a template and provides access to these arguments.
  /// The Command Line Arguments can be either short or long and
  /// different platforms and environments have different styles for
  /// providing both.  
  /// The Microsoft windows style for short form command line arguments
  /// is to preceed an argument with a slash character '/'.  
  /// The Microsoft windows style for long form command line arguments
  /// is to preceed with double dashes, '--'.  
  /// We extend the Microsoft Windows style by also allowing the unix or
  /// linux style where short form arguments are preceeded with a single dash '-'.  
  /// Parameters can be followed by arguments which can have 1 or more
  /// values separated by comma characters ',' with no intervening space characters.
  /// </summary>
  public class CommandLineParser : ICommandLineParser
  {
    /// <summary>
    /// A dictionary containing flags paired with their properties.  The bool
    /// property indicates whether or not a particular flag was found on the
    /// command line.  
    /// </summary>
    private Dictionary<string, FlagProperties> Parameters;
    /// <summary>
    /// A regex to find short form flags either '/' or '-' followed by
    /// a letter.  Group 1 is the flag.
    /// </summary>
    private Regex ShortFormFlagFinder;
    /// <summary>
    /// A regex to find long form flags, '--' followed by a letter
    /// Group 1 is the flag.
    /// </summary>
    private Regex LongFormFlagFinder;
    /// <summary>
    /// Normally this is the command line of an application with the
    /// flags and arguments to those flags.
    /// </summary>
    private string[] Arguments;

    /// <summary> 
    /// Constructor that takes the command line, the short form of the flag signature and
    /// finally an array of the long form flags. If a long form flag does not exist for a
    /// specific flag, the long form Flags array will have a String.Empty in that position. 
    /// This function will parse the ShortFormFlags and LongFormFlags parameters that specify
    /// which flags are valid when parsing the command line or Arguments array. If colons 
    /// are specified then those flag will be scanned for arguments once the flag is detected
    /// in the command line (Arguments array).  This object is built to work with a single
    /// thread. Since many commands are used only once in an application this should not pose a
    /// problem.
    /// </summary>
    /// <param name="args">
    /// The command line that is about to be parsed, normally the Args collection in a command line
    /// application which contains the flags used by the user to launch the application.
    /// </param>
    /// <param name="shortFormFlags">
    /// A string containing the short form flags that are valid when parsing
    /// the command line.  Short form flags should be unique single characters and coded according to
    /// the following:
    /// COLON SHOULD ALWAYS FOLLOW SINGLE LETTERS OR DIGITS FOR ARGUMENTS...NEVER HYPHENS!!!!!!!!!!!!!
    /// 'letter' - a flag specification where a single letter indicates Boolean flag in the command line.
    /// 'letter:[args delimited by comma, minus comma as first character and no whitespace]' where colon separates
    /// the flag from the arguments.  The flag without parameters is presumed to be false.  A specified flag is true.
    /// 'same as above:' where arguments are required.  If these flags lack arguments, then an exception is thrown.
    /// Presence checking for these flags should be done if the parameter list is allowed to be zero-length.
    /// </param>
    /// <param name="longFormFlags">
    /// An array of strings, one for every short form flag.  If there is no long form version of 'letter' then 
    /// String.Empty should be placed in the long form flags array.
    /// </param>
    public CommandLineParser(string[] args, string shortFormFlags, string[] longFormFlags)
    {
      // The array is kept, not copied; Check4Arguments and Check4JoinedArguments index into it
      // after the constructor's loop variable has moved, so it must not change during parsing.
      Arguments = args;

      // Create a collection for our parameters and initialize it with perliminary data.
      Parameters = new Dictionary<string, FlagProperties>();

      // The signature has to be processed before the scan, because every flag lookup below reads
      // Parameters and an empty dictionary would reject every switch as invalid.
      ProcessSignature(shortFormFlags, longFormFlags);

      // Initialize the regex for scanning for short form flags one time only.
      ShortFormFlagFinder = new Regex(@"^[/-]([a-zA-Z?])", RegexOptions.Compiled);

      // Initialize the regex for scanning for long form flags one time only.
      LongFormFlagFinder = new Regex(@"^-{2}([a-zA-Z][a-zA-Z0-9]*)", RegexOptions.Compiled);


      // Short form flags are subject to having arguments appended directly or after a ':' 
      // character with no intervening white space, whereas long form flags are subject to having
      // arguments appended by a '=' immediately following the flag or by no arguments at all
      // immediately following the flag. In the latter case, the arguments are expected to be the
      // following item in the Arguments list.
      Regex ShortFormFlagJoinedArg =  new Regex(@"^[/-]([a-zA-Z])([^:].*)", RegexOptions.Compiled);
      // This matches "-I:" whether or not text follows the colon, so it overlaps
      // ShortFormFlagColonJoinedArg. The branches below test ShortFormFlagJoinedArg first (which
      // excludes ':'), then this one, then ShortFormFlagColonJoinedArg to split "-I:" from "-I:/CVS".
      Regex ShortFormFlagSeparatedArg = new Regex(@"^[/-]([a-zA-Z])[:]", RegexOptions.Compiled);
      // The (.+) group needs at least one character after the colon, so "-I:" alone fails here and
      // falls back to reading the next command line entries.
      Regex ShortFormFlagColonJoinedArg = new Regex(@"^[/-]([a-zA-Z])[:](.+)");
      // Like the short form pair, this also matches "--name=value"; it is only taken as "nothing
      // after '='" when LongFormFlagJoinedArg fails too.
      Regex LongFormFlagSeparatedArg = new Regex(@"^-{2}([a-zA-Z][a-zA-Z0-9]*)[=]");
      // Group 2 holds everything after the first '=', e.g. "--inc=a,b" gives "a,b".
      Regex LongFormFlagJoinedArg = new Regex(@"^-{2}([a-zA-Z][a-zA-Z0-9]*)[=](.+)");

      // Process the command line.  While looping, parse the switches and args
      for (int i=0; i < Arguments.Length; i++)
      {
        // Any entry that does not begin with a flag prefix is rejected as an invalid flag.
        // Arguments are only accepted when a flag's handler consumes them and moves i past them.
        string CommandLineString = Arguments[i];
        
        // Search the command line args for switches
        Match ShortFormFlagFound = ShortFormFlagFinder.Match(CommandLineString);
        // Both regexes are tried on every entry. "--name" does not match the short form regex,
        // because a '-' cannot serve as the letter after the prefix, so a long flag is never taken
        // for a short one. A "-x" entry fails the long form regex.
        Match LongFormFlagFound = LongFormFlagFinder.Match(CommandLineString);
        
        // If a short form or long form flag is found...
        if (ShortFormFlagFound.Success || LongFormFlagFound.Success)
        {
          // Search the validinputs collection for a switch found on the command line.
          bool SwitchFound = false;
          // The keys are walked rather than looked up directly because long forms are stored as
          // values, not keys. The loop stops at the first match, so at most one flag is set per
          // entry.
          for (Dictionary<string, FlagProperties>.KeyCollection.Enumerator enumerator = this.Parameters.Keys.GetEnumerator();
            !SwitchFound && enumerator.MoveNext();)
          {
            // Look for a short form flag on the command line in the Parameters table.
            // These are usually indicated by a leading '/' or '-'
            if (Convert.ToString(enumerator.Current) == ShortFormFlagFound.Groups[1].Value)
            {
              // If an entry such as "--name" matched the long regex only, Groups[1] of the failed
              // short match is empty, which no single-character key equals, so control falls
              // through to the long form test.
              SwitchFound = true;
              // If the short form flag has already been used...
              if (Parameters[ShortFormFlagFound.Groups[1].Value].IsSet)
              {
                // Throw exception.
                throw new FlagUsedMoreThanOnceException(ShortFormFlagFound.Groups[1].Value);
              }
              // Otherwise set the flag on the command line as being used.
              Parameters[ShortFormFlagFound.Groups[1].Value].IsSet = true;
              // IsSet is checked before it is set, so a flag given twice, in either form or both,
              // throws on the second use.
              Parameters[ShortFormFlagFound.Groups[1].Value].FormUsed = FormUsed.ShortForm;  // this flag was used in in the short form
              
              // Check to see if arguments follow this flag depending on the ShortFormFlags string
              // which models the flags.
              
              Match CombinedFlagFound = ShortFormFlagJoinedArg.Match(CommandLineString);
              // ShortFormFlagJoinedArg cannot match when ':' directly follows the letter, so at
              // most one of these two matches succeeds for a given entry.
              Match SeparateFlagFound = ShortFormFlagSeparatedArg.Match(CommandLineString);

              // First, check to see if the current command line short form flag is a combined flag and has arguments = e.g. -I:/CVS
              // but really shouldn't be, i.e., Parameters.Indexer does not accept arguments for it...
              if (!Parameters[ShortFormFlagFound.Groups[1].Value].AcceptsArgs && 
                  (CombinedFlagFound.Success || SeparateFlagFound.Success))
              {
                // This is an error in the command line where arguments were given even though none should be given.
                // Throw exception
                throw new FlagDoesNotTakeArgumentsException(ShortFormFlagFound.Groups[1].Value);
              }

              // Now take care of the situation where the flag accepts arguments.
              if (Parameters[ShortFormFlagFound.Groups[1].Value].AcceptsArgs)
              {
                // a)  The short form flag has arguments joined to it without a ':' e.g. -I/CVS
                if (CombinedFlagFound.Success)
                {
                  // Arguments are combined on this short form flag with no space
                  // that is the Arguments have no space in front of them like VC++
                  //                       e.g.  /HPath
                  // Check to see if arguments end with a comma, assume that if we have
                  // args, they will follow in contiguous command line entries
                  i = Check4JoinedArguments(CombinedFlagFound.Groups[2].Value, ShortFormFlagFound.Groups[1].Value, i);
                }
                else
                {
                  // b)  There is a ':' following the short form flag
                  if (SeparateFlagFound.Success)
                  {
                    // See if there are args attached to the ':', if so accept them.
                    if (ShortFormFlagColonJoinedArg.Match(CommandLineString).Success)
                    {
                      // The returned index is the last entry consumed, and the for loop's i++
                      // moves to the next unread entry. For example, with {"-I:a,", "b", "-v"}
                      // this returns 1, so scanning resumes at "-v".
                      i = Check4JoinedArguments(ShortFormFlagColonJoinedArg.Match(CommandLineString).Groups[2].Value, ShortFormFlagFound.Groups[1].Value, i);
                    }
                    else
                    {
                      // There are none joined to the flag, grab arguments following it.
                      i = Check4Arguments(ShortFormFlagFound.Groups[1].Value, i + 1); 
                    }
                  }
                  else
                  {
                    // c)  There is no ':' following the short form flag...there are args following the flag
                    // e.g.   -I /CVS   or -I in this last case, we have no arguments...
                    i=Check4Arguments(ShortFormFlagFound.Groups[1].Value, i+1);
                  }
                }
              }
            }
            else
            {
              // Look for a long form flag on the command line in the Parameters table, usually
              // indicated by a leading '--'.
              if (LongFormFlagFound.Success && Parameters[enumerator.Current].LongForm == LongFormFlagFound.Groups[1].Value)
              {
                // Entries are matched by the LongForm stored for each key, so an empty long form
                // never matches, since the regex needs at least one letter.
                SwitchFound = true;

                // If the flag has already been seen, throw exception
                if (Parameters[enumerator.Current].IsSet)
                {
                  // The exception reports the long name as typed, unlike the short form path,
                  // which reports the key.
                  throw new FlagUsedMoreThanOnceException(Convert.ToString(LongFormFlagFound.Groups[1].Value));
                }
                // Otherwise set the flag on the command line as being used.
                Parameters[enumerator.Current].IsSet = true;
                // With "--name=x", both the separated and the joined regex succeed. The order of
                // the tests below sends that case to the joined handler.
                Parameters[enumerator.Current].FormUsed = FormUsed.LongForm;      // this flag was used in the long form

                // Both forms of long form flag arguments are simultaneously possible so one cannot else the other
                // Long format flags can have arguments separated from them by one '=' sign, no whitespace, or by no arguments
                // at all following the flag in question.
                Match LongFormFlagSeparatedArgFound = LongFormFlagSeparatedArg.Match(CommandLineString);
                // Because the separated regex is a prefix of the joined one, "joined implies
                // separated" always holds. Only "separated and not joined" means a bare trailing
                // '='.
                Match LongFormFlagJoinedArgFound = LongFormFlagJoinedArg.Match(CommandLineString);

                // First, check to see if the current command line has a '--name=' and Parameters.Indexer doesn't accept args...
                if ((LongFormFlagSeparatedArgFound.Success || LongFormFlagJoinedArgFound.Success) && !Parameters[enumerator.Current].AcceptsArgs)
                {
                  // This is an error in the command line where arguments were given even though none should be given.
                  // Throw exception
                      throw new FlagDoesNotTakeArgumentsException(Convert.ToString(LongFormFlagFound.Groups[1].Value));
                }

                // Now take care of the situation where we have the long flag and it will have some arguments following it
                if (Parameters[enumerator.Current].AcceptsArgs)
                {
                  // "--name=" with nothing after it reads its arguments from the following
                  // entries, just like "--name value".
                  if (LongFormFlagSeparatedArgFound.Success && !LongFormFlagJoinedArgFound.Success)
                  {
                    // e.g.   --name=   with nothing attached to the '='.
                    // The arguments are expected in the command line entries following the flag...
                    i = Check4Arguments(enumerator.Current, i + 1);
                  }
                  else
                  if (LongFormFlagJoinedArgFound.Success)
                  {
                    // Arguments are combined on this long form flag with no space  --name=j   that is Arguments have no space in front of them.
                    // Check to see if arguments end with a comma, assume that if we have
                    // args, they follow in contiguous command line entries
                    i = Check4JoinedArguments(LongFormFlagJoinedArgFound.Groups[2].Value, enumerator.Current, i);
                  }
                  else
                  {
                    // e.g.   --name j   where there is no '=' between the long flag and the arguments...
                    // arguments will be contiguous to the flag except for a white space character..
                    i=Check4Arguments(enumerator.Current, i + 1);
                  }
                }
              }
            }
          }

          // If there are flags on the command line that don't match the valid input flags
          if (!SwitchFound) throw new FlagInvalidException(CommandLineString);
        }
        else throw new FlagInvalidException(CommandLineString);
      }
      
    }
    /// <summary>
    /// This function checks to see if we have arguments following a flag of the form:
    /// e.g. [Space]   foo1,foo2   (where foo1,foo2 are an instance of arguments).
    /// </summary>
    /// <param name="ParametersDictionaryKey">
    /// The key that will be used to access arguments.
    /// </param>
    /// <param name="ArgumentCount">
    /// Offset in the Arguments array where arguments should reside, i.e., immediately following a flag.
    /// </param>
    /// <returns>
    /// Last argument processed.
    /// </returns>
    private int Check4Arguments(string ParametersDictionaryKey, int ArgumentCount)
    {
      // If there are no more args in the args array then the
      // flag had no arguments, but accepts args...throw...a requirement is violated...
      if (ArgumentCount == Arguments.Length)
      {
        // The flag is the last entry, so nothing is left to take as its arguments.
        throw new FlagRequiresArgumentsException(ParametersDictionaryKey);
      }
      // If the current argument is another short or long form flag then throw
      if (ShortFormFlagFinder.Match(Arguments[ArgumentCount]).Success ||
          LongFormFlagFinder.Match(Arguments[ArgumentCount]).Success)
      {
        // The next entry is a flag, so no argument is available. This is what makes a flag that
        // accepts arguments require at least one.
        throw new FlagRequiresArgumentsException(ParametersDictionaryKey);
      }

      // Keep processing the arguments following the switch so long as
      // the arguments end in a ','
      for (int i = ArgumentCount; i < Arguments.Length; i++)
      {
        // The loop is ended if we find a short or long form flag while scanning...
        if (!ShortFormFlagFinder.Match(Arguments[i]).Success &&
            !LongFormFlagFinder.Match(Arguments[i]).Success)
        {
          // If we located a set of arguments 
          if (!AnalysisArgumentString(Arguments[i], ParametersDictionaryKey))
          {
            // This entry did not end in ','. The list closes here, and this index is the last one
            // consumed.
            return i;
          }
        }
        else
        {
          // return the offset of the start of the string scanning, we must
          // account for the fact that we may not have gotten the arguments
          // for this flag...
          return i-1;
        }
      }
      // Return an offset that will force a jump over all the command line
      // arguments we just processed...
      return Arguments.Length-1;
    }
    /// <summary>
    /// This function checks to see if we have attached arguments of the form:
    /// e.g. /H:foo1,foo2   (where foo1,foo2 are an instance of arguments), or with
    /// no space between the flag which is also allowed.
    /// </summary>
    /// <param name="Argument2BeChecked">
    /// A string that only contains the arguments destined for the current flag.
    /// </param>
    /// <param name="ParametersDictionaryKey">
    /// The key that will be used to access arguments.
    /// </param>
    /// <param name="ArgumentCount">
    /// Offset in the Arguments array, i.e., command line.
    /// </param>
    /// <returns>
    /// Last argument processed.
    /// </returns>
    private int Check4JoinedArguments(string Argument2BeChecked, string ParametersDictionaryKey, int ArgumentCount)
    {
      // Loop processing commas separated arguments and entire arguments delimited by a comma at the right edge.
      if (AnalysisArgumentString(Argument2BeChecked, ParametersDictionaryKey))
      {
        // spin through the command line looking for arguments to this flag.
        for (int i = ArgumentCount+1; i < Arguments.Length; i++)
        {
          // The loop is ended if we find another short of long form flag while scanning...
          if (!ShortFormFlagFinder.Match(Arguments[i]).Success &&
            !LongFormFlagFinder.Match(Arguments[i]).Success)
          {
            // If we located a set of arguments 
            if (!AnalysisArgumentString(Arguments[i], ParametersDictionaryKey))
            {
              return i;
            }
          }
          else
          {
            // A trailing ',' promised more arguments but a flag came next. Returning i-1 hands
            // that flag back to the caller's loop, so it is parsed rather than swallowed.
            return i-1;
          }
        }
        // The list ran to the end of the command line with every entry ending in ','. Returning
        // the last index ends the caller's loop.
        return Arguments.Length-1;
      }
      else
      {
        // The joined text had no trailing comma, so only the flag's own entry was consumed.
        return ArgumentCount;
      }
    }
    /// <summary>
    /// Extracts comma delimited substrings, trims from them any trailing comma and loads 
    /// the substrings into the args array for flag[ParametersDictionaryKey].
    /// </summary>
    /// <param name="Argument">
    /// A string which is expected to contain comma delimited substrings.
    /// </param>
    /// <param name="ParametersDictionaryKey">
    /// The key that will be used to access arguments.
    /// </param>
    /// <returns>
    /// true if arguments end with a comma, false if arguments don't end with a comma
    /// </returns>
    private bool AnalysisArgumentString(string Argument, string ParametersDictionaryKey)
    {
      // A trailing comma is the only signal that the argument list continues in the next command
      // line entry.
      bool ArgumentEndsWithComma = false;
      // Splitting keeps empty pieces, so "a,,b" adds an empty string and "," alone adds one empty
      // argument.
      char []ArgumentSeparator = {','};
      
      // Chop off comma at end if string ends with one.
      if (Argument.EndsWith(","))
      {
        // Only one trailing comma is removed. With "a,,", "a," is split and "a" plus an empty
        // string are added.
        Argument = Argument.Remove(Argument.Length - 1);
        ArgumentEndsWithComma = true;
      }
      // Split the string by a comma
      string[] args = Argument.Split(ArgumentSeparator);
      // Load the arguments into the flags args vector.
      foreach(string CollectedArgument in args)
      {
        // Arguments are appended, so values from several continuation entries accumulate in
        // command line order.
        Parameters[ParametersDictionaryKey].Args.Add(CollectedArgument);
      }
      return (ArgumentEndsWithComma);
    }
    /// <summary>
    /// This function takes the array of valid short form flag and long form flag characters and translates them
    /// into a dictionary of Flags where each key in the dictionary is the short form flag.
    /// </summary>
    /// <param name="shortFormFlags">
    /// A string containing the short form flags that are valid when parsing the command line.
    /// </param>
    /// <param name="longFormFlags">
    /// A string array containing the long form flags parallel (and related by index) to the short form flags.
    /// </param>
    private void ProcessSignature(string shortFormFlags, string[] longFormFlags)
    {
      // keep track of which flag is being processed in the longFormFlags array
      int longFormFlagIndex = 0;
      // keep track of the most recent short form flag processed.
      string lastSwitch = null;
      // The number of long form flags that need to be 
      // implemented en masse are the length of the collection that
      // correlates with each short form flag.
      int excessLongFormFlags = shortFormFlags.Length - longFormFlags.Length;
      // The number of short form flags that have arguments during
      // collection...
      int numberArgumentSpecifications = 0;
      // The amount of slop left in the short form flags collection.
      int available;

      // The flag is built when its letter is read, so a following ':' can still mark it as
      // accepting arguments.
      FlagProperties flag=null;
      // loop over the flags in the short form flag string.
      foreach(char singleFlag in shortFormFlags)
      {
        // This is reset for every character, so only a ':' directly after a letter counts. A ':'
        // as the first character is added to the dictionary as a key.
        bool ArgumentsHaveBeenSpecifiedForPreviousSwitch = false;
        // If the last flag was specified and the current flag is Argument designator...
        if(lastSwitch != null && singleFlag.ToString() == ":")
        {
            // If we have not used all the long form flags then bump the long form index to point
            // after the 'long' equivalent of the last flag.  This allows me to infer the long form
            // from the short form when there are arguments specified since there will be no corresponding
            // long form flag if the appropriate index is not incremented.
            if (longFormFlagIndex-1 < longFormFlags.Length)
            {
              // Each ':' had already advanced the long form index when it was read. This decrement
              // cancels that, so every letter, not every character, uses one long form entry. For
              // example, "ab:c" with {"alpha","beta","gamma"} maps a, b and c in order.
              longFormFlagIndex--;
            }
          // A ':' is stored as the lastSwitch, so a second ':' in a row is also treated as an
          // argument marker for the same flag.
          ArgumentsHaveBeenSpecifiedForPreviousSwitch = true;
          // Each ':' adds one character to the signature string that has no matching long form, so
          // it counts against the excess.
          numberArgumentSpecifications++;
          // Prime the previous flag to accept args
          flag.AcceptsArgs = true;
        }
          
        // Insert a new collection of flag properties into the dictionary.
        // Reinitialize the flag
        if (!ArgumentsHaveBeenSpecifiedForPreviousSwitch)
        {
          // Parameters.Add throws if the same letter appears twice in the signature.
          flag = new FlagProperties();
          // Save the property of whether or not a long form flag exists for this flag
          // We have to check array index here because the programmer may not have
          // provided long form flags that correlated directly with the short form flags.
          if (longFormFlagIndex < longFormFlags.Length)
          {
            // If fewer long forms than letters are given, the trailing flags have none, and
            // HasLongForm stays false.
            flag.HasLongForm = true;
            flag.LongForm = longFormFlags[longFormFlagIndex];
          }
          // Store the flag in the dictionary of flags we are processing.
          Parameters.Add(Convert.ToString(singleFlag), flag);
        }
        // Store the most recent short form flag encountered
        // Increment the long form flag index
        lastSwitch = Convert.ToString(singleFlag);
        // This runs for ':' characters too, and the decrement above cancels it.
        longFormFlagIndex++;

        // if we've figured out that there are more long form flags than short form flags
        // then we have made an error in programming because too many long form flags
        // were passed to us.
        available = excessLongFormFlags - numberArgumentSpecifications;
        // The excess is the signature length minus the long form count, and each ':' uses up one.
        // For example, "ab:" with three long forms gives 0-1 = -1, so the count of long forms
        // exceeds the count of letters and the check throws.
        if (available < 0)
        {
          throw new TooManyLongFormFlagsException();
        }
      }
    }
    /// <summary>
    /// The indexer on the collection of Flags.
    /// </summary>
    /// <param name="parameter">
    /// The identifier on the flag.
    /// </param>
    /// <returns>
    /// The indentier and information about a flag.
    /// </returns>
    public IFlagProperties this[string parameter]
    {
      // Dictionary lookup throws KeyNotFoundException for a letter that is not in the signature.
      // Keys are short form letters only, not long names.
      get { return this.Parameters[parameter]; }
    }
  }
}

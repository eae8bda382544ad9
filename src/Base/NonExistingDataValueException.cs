/*
 * Thrown by the StatusCode indexer for an unknown data name.
 */
using System;

namespace IXVIVEL.Base
{
    public class NonExistingDataValueException : System.ApplicationException
    {
        public NonExistingDataValueException()
        {

        }
    }
}

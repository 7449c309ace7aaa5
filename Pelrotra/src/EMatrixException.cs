/*
 * Defines the public base exception for matrix errors; catching it also catches its subclasses.
 */
using System;

namespace Pelrotra {
    public class EMatrixException : System.ApplicationException {
        public EMatrixException(string message) : base(message) { }
    }
}

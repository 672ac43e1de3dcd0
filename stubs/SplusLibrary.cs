// Stands in for the Crestron runtime (Crestron.Logos.SplusLibrary), which comes with the SIMPL+ compiler and is not here.
using System;
using Crestron.Logos.SplusObjects;

namespace Crestron.Logos.SplusLibrary
{
    public static class Functions
    {
        // Removes and returns the buffer's data up to and including the first delimiter; "" while it has not arrived.
        public static string Gather( string delimiter, BufferInput buffer )
        {
            // This never waits, unlike SIMPL+, whose Gather waits for the delimiter.
            int end = buffer.Value.IndexOf( delimiter, StringComparison.Ordinal );
            if ( end < 0 )
                return "";
            end += delimiter.Length;
            string gathered = buffer.Value[..end];
            buffer.Value = buffer.Value[end..];
            return gathered;
        }

        // 1-based position of the first match in the buffer; 0 when it holds none.
        public static int Find( string match, BufferInput buffer ) { return buffer.Value.IndexOf( match, StringComparison.Ordinal ) + 1; }
        public static void ClearBuffer( BufferInput buffer ) { buffer.Value = ""; }
        public static bool TestForTrue( int value ) { return value != 0; }
        public static int BoolToInt( bool value ) { return value ? 1 : 0; }
    }
}

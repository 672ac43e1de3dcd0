// Stands in for the Crestron runtime (Crestron.Logos.SplusObjects), which comes with the SIMPL+ compiler and is not here.
// The host (on a processor, the SIMPL program) finds the module's inputs and outputs by index in
// m_StringInputList and m_StringOutputList, hands data to a BufferInput and hears a StringOutput's values.
using System;
using System.Collections.Generic;

#pragma warning disable CS0660, CS0661 // CrestronString compares with a string only.

namespace Crestron.Logos.SplusObjects
{
    /// <summary>
    /// Imitates the runtime objects a SIMPL+ module is built on, in a form a host can drive. Data
    /// given to a BufferInput is appended, cut to the buffer's length and then handed to each
    /// registered change handler on the caller's thread. StringOutput.UpdateValue raises ValueSent.
    /// SplusObject exposes inputs and outputs by index, and its catch handler writes exceptions to
    /// standard error.
    /// </summary>
    public enum CrestronStringEncoding { eEncodingASCII }

    public class SignalEventArgs
    {
    }

    public class SplusExecutionContext
    {
        public int SourceCodeLine;
    }

    public class InputChangeHandlerWrapper
    {
        internal readonly Func<object, object> Handler;

        public InputChangeHandlerWrapper( Func<object, object> handler, bool flag ) { Handler = handler; }
    }

    public class CrestronString
    {
        readonly int _length;
        string _value = "";

        public CrestronString( CrestronStringEncoding encoding, int length, SplusObject owner ) { _length = length; }

        public void UpdateValue( string value ) { _value = value.Length > _length ? value[.._length] : value; }

        public static bool operator ==( CrestronString left, string right ) { return left._value == right; }
        public static bool operator !=( CrestronString left, string right ) { return left._value != right; }
    }

    public class BufferInput
    {
        readonly int _length;
        internal string Value = "";
        public List<InputChangeHandlerWrapper> OnSerialChange = new List<InputChangeHandlerWrapper>();

        public BufferInput( uint index, int length, SplusObject owner ) { _length = length; }

        // Data arriving from the host: kept up to the buffer's length, then each change handler runs.
        public void UpdateValue( string data )
        {
            Value += data;
            if ( Value.Length > _length )
                Value = Value[.._length];
            foreach ( InputChangeHandlerWrapper wrapper in OnSerialChange )
                wrapper.Handler( new SignalEventArgs() );
        }
    }

    public class StringOutput
    {
        public event Action<string> ValueSent;

        public StringOutput( uint index, SplusObject owner ) { }

        public void UpdateValue( string value ) { ValueSent?.Invoke( value ); }
    }

    public class SplusStructAttribute : Attribute
    {
        public SplusStructAttribute( int value, bool first, bool second ) { }
    }

    public class SplusStructureBase
    {
        public SplusStructureBase( SplusObject owner ) { }

        public void PopulateCustomAttributeList( bool value ) { }
    }

    public abstract class SplusObject
    {
        public Dictionary<uint, BufferInput> m_StringInputList = new Dictionary<uint, BufferInput>();
        public Dictionary<uint, StringOutput> m_StringOutputList = new Dictionary<uint, StringOutput>();
        protected SplusStructureBase NVRAM;

        protected SplusObject( string InstanceName, string ReferenceID, CrestronStringEncoding nEncodingType ) { }

        public abstract object FunctionMain( object obj );
        public abstract void LogosSplusInitialize();
        public abstract void LogosSimplSharpInitialize();

        protected SplusExecutionContext SplusThreadStartCode( SignalEventArgs args ) { return new SplusExecutionContext(); }
        protected SplusExecutionContext SplusFunctionMainStartCode() { return new SplusExecutionContext(); }
        protected void ObjectCatchHandler( Exception e ) { Console.Error.WriteLine( e ); }
        protected void ObjectFinallyHandler() { }
        protected void ObjectFinallyHandler( SignalEventArgs args ) { }
    }
}

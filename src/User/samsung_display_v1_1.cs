/*
 * Translates messages from a codec into commands sent out to a display. Serial text arrives in the
 * CODEC_RX buffer, and each change runs CODEC_RX_OnChange_0. That handler takes out every complete
 * message ending in the "** end" delimiter and compares each one exactly against four known texts.
 * Two of those texts produce one command string on DISPLAY_TX and the other two produce a second
 * one. LogosSplusInitialize must create and register the input and output and attach the handler
 * before any serial data can be handled.
 */
using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;

namespace UserModule_SAMSUNG_DISPLAY_V1_1
{
    public class UserModuleClass_SAMSUNG_DISPLAY_V1_1 : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        
        
        
        
        /// <summary>
        /// Both indexes are 0; each is used as the key when its signal is added to the input or
        /// output list during initialization.
        /// </summary>
        private const uint CODEC_RX__AnalogSerialInput__ = 0;
        private const uint DISPLAY_TX__AnalogSerialOutput__ = 0;
        Crestron.Logos.SplusObjects.BufferInput CODEC_RX;
        Crestron.Logos.SplusObjects.StringOutput DISPLAY_TX;
        /// <summary>
        /// Holds one extracted message at a time, including its trailing delimiter, because the
        /// comparisons below match on the full text.
        /// </summary>
        CrestronString CODEC_GATHERED;
        SplusNVRAM _SplusNVRAM;
        
        /// <summary>
        /// Runs on every serial change of CODEC_RX and processes as many complete messages as the
        /// buffer currently holds.
        /// </summary>
        object CODEC_RX_OnChange_0 ( Object __EventInfo__ )
        { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                Crestron.Logos.SplusObjects.SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 11;
                // Looping instead of testing once handles a single change that delivers several
                // delimited messages, for example a button event and a standby status together.
                while ( Functions.TestForTrue ( Functions.Find ( "\r\n** end\r\n" , CODEC_RX ) ) )
                    { 
                    // Gather removes the text up to and including the delimiter from CODEC_RX, so
                    // each pass shrinks the buffer and the loop ends when no delimiter remains.
                    CODEC_GATHERED  .UpdateValue ( Functions.Gather ( "\r\n** end\r\n" , CODEC_RX )  ) ; 
                    __context__.SourceCodeLine = 13;
                    // Matches only the exact text; extra spaces, other signal names or other line
                    // endings fall through every branch and send nothing.
                    if ( Functions.TestForTrue ( Functions.BoolToInt ( CODEC_GATHERED == "*e UserInterface Extensions Event Pressed Signal: \"display01-on-btn\"\r\n** end\r\n" ) ) )
                        { 
                        __context__.SourceCodeLine = 15;
                        DISPLAY_TX  .UpdateValue ( "\u00AA\u0011\u0001\u0001\u0001\u0014"  ) ; 
                        }
                    
                    else 
                        {
                        __context__.SourceCodeLine = 17;
                        if ( Functions.TestForTrue ( Functions.BoolToInt ( CODEC_GATHERED == "*e UserInterface Extensions Event Pressed Signal: \"display01-off-btn\"\r\n** end\r\n" ) ) )
                            { 
                            __context__.SourceCodeLine = 19;
                            DISPLAY_TX  .UpdateValue ( "\u00AA\u0011\u0001\u0001\u0000\u0013"  ) ; 
                            }
                        
                        else 
                            {
                            __context__.SourceCodeLine = 21;
                            // A standby state of Off sends the same string as the display01-on-btn
                            // press, so a codec leaving standby drives the display the same way as
                            // that button.
                            if ( Functions.TestForTrue ( Functions.BoolToInt ( CODEC_GATHERED == "*s Standby State: Off\r\n** end\r\n" ) ) )
                                { 
                                __context__.SourceCodeLine = 23;
                                DISPLAY_TX  .UpdateValue ( "\u00AA\u0011\u0001\u0001\u0001\u0014"  ) ; 
                                }
                            
                            else 
                                {
                                __context__.SourceCodeLine = 25;
                                // A standby state of Standby sends the same string as the
                                // display01-off-btn press.
                                if ( Functions.TestForTrue ( Functions.BoolToInt ( CODEC_GATHERED == "*s Standby State: Standby\r\n** end\r\n" ) ) )
                                    { 
                                    __context__.SourceCodeLine = 27;
                                    DISPLAY_TX  .UpdateValue ( "\u00AA\u0011\u0001\u0001\u0000\u0013"  ) ; 
                                    } 
                                } 
                            } 
                        }
                    }
                __context__.SourceCodeLine = 12;
                // Runs after every complete message has been gathered, so it also discards any
                // trailing text that had no delimiter yet.
                Functions.ClearBuffer ( CODEC_RX ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
        /// <summary>
        /// Only performs the framework start and finish calls; all behaviour comes from the serial
        /// change handler.
        /// </summary>
        public override object FunctionMain (  object __obj__ ) 
            { 
            try
            {
                SplusExecutionContext __context__ = SplusFunctionMainStartCode();
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(); }
            return __obj__;
            
        }
        
        public override void LogosSplusInitialize()
        {
            _SplusNVRAM = new SplusNVRAM( this );
            
            // ASCII string with room for 100 characters, which is less than the 250-character
            // capacity of the input buffer.
            CODEC_GATHERED  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 100, this );
            
            DISPLAY_TX = new Crestron.Logos.SplusObjects.StringOutput( DISPLAY_TX__AnalogSerialOutput__, this );
            m_StringOutputList.Add( DISPLAY_TX__AnalogSerialOutput__, DISPLAY_TX );
            
            // The buffer holds up to 250 characters of incoming codec text between changes.
            CODEC_RX = new Crestron.Logos.SplusObjects.BufferInput( CODEC_RX__AnalogSerialInput__, 250, this );
            m_StringInputList.Add( CODEC_RX__AnalogSerialInput__, CODEC_RX );
            
            
            // Attaching the handler here, after the buffer is registered, connects it to the
            // serial change events of CODEC_RX.
            CODEC_RX.OnSerialChange.Add( new InputChangeHandlerWrapper( CODEC_RX_OnChange_0, false ) );
            
            _SplusNVRAM.PopulateCustomAttributeList( true );
            
            NVRAM = _SplusNVRAM;
            
        }
        
        public override void LogosSimplSharpInitialize()
        {
            
            
        }
        
        public UserModuleClass_SAMSUNG_DISPLAY_V1_1 ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
        
        /// <summary>
        /// Returns 1 for null and 0 otherwise, giving an integer result in place of a bool.
        /// </summary>
        public int IsNull(object obj){ if(obj == null) return 1; return 0; }
        
        
        [Crestron.Logos.SplusObjects.SplusStructAttribute(-1, true, false)]
        public class SplusNVRAM : SplusStructureBase
        {
        
            public SplusNVRAM( SplusObject __caller__ ) : base ( __caller__ ) {}
            
            
        }
        
        /// <summary>
        /// Wraps CEvent so that Reset, Set and Wait report success as 1 and failure as 0 instead of
        /// a bool.
        /// </summary>
        public class __CEvent__ : CEvent
        {
            public __CEvent__() : base() {}
            public new void Close() { base.Close(); }
            public new int Reset() { return (base.Reset() == true) ? 1 : 0; }
            public new int Set() { return (base.Set() == true) ? 1 : 0; }
            public new int Wait( int timeOutInMs ) { return (base.Wait( timeOutInMs ) == true) ? 1 : 0; }
        }
        /// <summary>
        /// Wraps CMutex in the same way, with WaitForMutex returning 1 or 0.
        /// </summary>
        public class __CMutex__ : CMutex
        {
            public __CMutex__() : base() {}
            public new void Close() { base.Close(); }
            public new void ReleaseMutex() { base.ReleaseMutex(); }
            public new int WaitForMutex() { return (base.WaitForMutex() == true) ? 1 : 0; }
         }
         
    }
}

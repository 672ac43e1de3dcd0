// Does the host's part, as the SIMPL program does on a processor: loads the module, hands each line of
// standard input (escapes such as \r\n unescaped) to CODEC_RX as one arrival of codec data, and prints
// what the module sends on DISPLAY_TX.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Crestron.Logos.SplusObjects;
using UserModule_SAMSUNG_DISPLAY_V1_1;

var module = new UserModuleClass_SAMSUNG_DISPLAY_V1_1( "S-1", "1", CrestronStringEncoding.eEncodingASCII );
module.LogosSplusInitialize();
module.LogosSimplSharpInitialize();
module.FunctionMain( null );
// Subscribed after FunctionMain, so anything sent during start-up is not printed. Each character
// prints as two hex digits, e.g. \xAA.
module.m_StringOutputList[0].ValueSent += value =>
    Console.WriteLine( "DISPLAY_TX: " + string.Concat( value.Select( c => $"\\x{(int)c:X2}" ) ) );

string line;
while ( ( line = Console.ReadLine() ) != null )
    module.m_StringInputList[0].UpdateValue( Regex.Unescape( line ) );

/*
 * Drives the module through its indexed input and output as a host would, using a fresh module for
 * each case so no buffered data carries over. Because the stub BufferInput runs its handlers
 * synchronously, Sent has every frame before it returns. Each recognised codec reply must yield
 * exactly one frame, in order, and unrecognised or unfinished replies must yield none.
 */
using System.Collections.Generic;
using Crestron.Logos.SplusObjects;
using UserModule_SAMSUNG_DISPLAY_V1_1;
using Xunit;

public class ModuleTests
{
    const string On = "\u00AA\u0011\u0001\u0001\u0001\u0014";
    const string Off = "\u00AA\u0011\u0001\u0001\u0000\u0013";

    // Starts the module as the processor does and hands one arrival to CODEC_RX; returns what DISPLAY_TX sent.
    static List<string> Sent( string arrival )
    {
        var module = new UserModuleClass_SAMSUNG_DISPLAY_V1_1( "S-1", "1", CrestronStringEncoding.eEncodingASCII );
        module.LogosSplusInitialize();
        module.FunctionMain( null );
        var sent = new List<string>();
        // Subscribing after FunctionMain means anything the module sends while starting is not
        // collected.
        module.m_StringOutputList[0].ValueSent += sent.Add;
        module.m_StringInputList[0].UpdateValue( arrival );
        return sent;
    }

    [Theory]
    [InlineData( "*e UserInterface Extensions Event Pressed Signal: \"display01-on-btn\"\r\n** end\r\n", On )]
    [InlineData( "*e UserInterface Extensions Event Pressed Signal: \"display01-off-btn\"\r\n** end\r\n", Off )]
    [InlineData( "*s Standby State: Off\r\n** end\r\n", On )]
    [InlineData( "*s Standby State: Standby\r\n** end\r\n", Off )]
    public void EachCodecMessageSendsItsFrame( string message, string frame )
    {
        Assert.Equal( frame, Assert.Single( Sent( message ) ) );
    }

    [Fact]
    public void EachMessageOfOneArrivalSendsItsFrame()
    {
        // Joining with a separator checks both the count and the order of the frames in one
        // comparison.
        Assert.Equal( On + "|" + Off, string.Join( "|", Sent( "*s Standby State: Off\r\n** end\r\n*s Standby State: Standby\r\n** end\r\n" ) ) );
    }

    /// <summary>
    /// The last case lacks the closing ** end line, so a reply must be finished by it before any
    /// frame is sent.
    /// </summary>
    [Theory]
    [InlineData( "*s Standby State: Halfwake\r\n** end\r\n" )]
    [InlineData( "*e UserInterface Extensions Event Pressed Signal: \"display02-on-btn\"\r\n** end\r\n" )]
    [InlineData( "*s Standby State: Off\r\n" )]
    public void OtherOutputSendsNothing( string message )
    {
        Assert.Empty( Sent( message ) );
    }

    [Fact]
    public void EventAndMutexAnswerOneOrZero()
    {
        // Wait(0) gives 0 before Set and 1 after, which shows the event starts unset.
        var codecEvent = new UserModuleClass_SAMSUNG_DISPLAY_V1_1.__CEvent__();
        Assert.Equal( 0, codecEvent.Wait( 0 ) );
        Assert.Equal( 1, codecEvent.Set() );
        Assert.Equal( 1, codecEvent.Wait( 0 ) );
        var mutex = new UserModuleClass_SAMSUNG_DISPLAY_V1_1.__CMutex__();
        Assert.Equal( 1, mutex.WaitForMutex() );
        mutex.ReleaseMutex();
    }
}

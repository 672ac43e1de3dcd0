// Stands in for the Crestron runtime (Crestron.SimplSharp), which comes with the control processor and is not here.
using System.Threading;

namespace Crestron.SimplSharp
{
    public class CCriticalSection
    {
    }

    public class CEvent
    {
        AutoResetEvent _event = new AutoResetEvent( false );

        public void Close() { _event.Close(); }
        public bool Reset() { return _event.Reset(); }
        public bool Set() { return _event.Set(); }
        public bool Wait( int timeOutInMs ) { return _event.WaitOne( timeOutInMs ); }
    }

    public class CMutex
    {
        Mutex _mutex = new Mutex();

        public void Close() { _mutex.Close(); }
        public void ReleaseMutex() { _mutex.ReleaseMutex(); }
        public bool WaitForMutex() { return _mutex.WaitOne(); }
    }
}

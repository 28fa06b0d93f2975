/*
 * Runs a socket's process loop on its own thread and wires its events once a connection attempt
 * finishes. BeginConnectServer stops any previous worker, makes sure an Event exists, listens for
 * the connect result, connects, and starts MMOThread, whose run calls process() until breakProcess
 * sets the flag. onConnectStatus swaps the one-time listener for the session's Send, Recv and
 * close handlers and forwards the result. onDisableConnect and destroy stop the loop, waiting up
 * to about five seconds before aborting the thread.
 */
using System;
using System.Threading;
using KBEngine;

public class MMOGameSocketThread<T> : MMOGameSocket<T> where T : MMOGameSocketThread<T>
{
    private Thread _t;

    public MMOThread mmothread;

    private bool _isbreak = false;

    private DateTime _lasttime = DateTime.Now;

    public static int threadUpdateHZ = 10;

    /// <summary>
    /// Static fields of a generic class are separate per closed type, so each socket type has its
    /// own rate; at 10 Hz the period is 100 ms.
    /// </summary>
    private static float threadUpdatePeriod = 1000f / threadUpdateHZ;

    public override void BeginConnectServer(string IP, int Port)
    {
        // Skipped when called from the worker itself, because Join on the current thread would
        // wait on itself.
        if (_t != null && _t != Thread.CurrentThread)
        {
            breakProcess();
            if (!_t.Join(5000))
            {
                _t.Abort();
            }
            _t = null;
        }
        _isbreak = false;
        if (_event == null)
        {
            _event = new Event();
        }
        // Registered before connecting so the result of this attempt reaches onConnectStatus.
        _event.registerOut("_onConnectStatus", this, "onConnectStatus");
        base.BeginConnectServer(IP, Port);

        // From here on the loop targets 100 Hz, a 10 ms period.
        threadUpdateHZ = 100;
        threadUpdatePeriod = 1000f / threadUpdateHZ;

        mmothread = new MMOThread(this);
        _t = new Thread(new ThreadStart(mmothread.run));
        _t.Start();
    }

    public void breakProcess()
    {
        _isbreak = true;
    }

    public bool isbreak()
    {
        return _isbreak;
    }

    public override void process()
    {
        while (!isbreak())
        {
            base.process();
            _thread_wait();
        }

        Dbg.WARNING_MSG("MMOGameSocketThread::process(): break!");
    }

    /// <summary>
    /// Example at 10 ms: if 3 ms passed since _lasttime the thread sleeps 7 ms; if 15 ms passed it
    /// sleeps 0. _lasttime is taken after sleeping, so the next wait measures only the work done
    /// since.
    /// </summary>
    private void _thread_wait()
    {
        TimeSpan elapsed = DateTime.Now - _lasttime;

        int waitMs = (int)(threadUpdatePeriod - elapsed.TotalMilliseconds);
        if (waitMs < 0)
        {
            waitMs = 0;
        }

        Thread.Sleep(waitMs);
        _lasttime = DateTime.Now;
    }

    public void onConnectStatus(bool success)
    {
        // Runs on success and failure alike, so the session handlers are registered either way.
        _event.deregisterOut("_onConnectStatus", this, "onConnectStatus");
        _event.registerOut("_onDisableConnect", this, "onDisableConnect");
        _event.registerIn("_closeNetwork", this, "_closeNetwork");
        _event.registerIn("Send", this, "Send");
        _event.registerOut("Recv", this, "Recv");
        _event.fireOut("onConnectStatus", success);
    }

    public void onDisableConnect()
    {
        Dbg.DEBUG_MSG(GetType().Name + " . onDisableConnect");
        // Deregistering first stops further events reaching this object while it tears down.
        _event.deregisterIn(this);
        _event.deregisterOut(this);
        _event.fireOut("onDisableConnect");
        destroy();
    }

    public override void destroy()
    {
        Dbg.WARNING_MSG("MMOGameSocketThread::destroy()");
        breakProcess();

        // Polls at most 50 times at 100 ms, about five seconds, before the thread is aborted.
        for (int i = 0; mmothread != null && !mmothread.over && i < 50; i++)
        {
            Thread.Sleep(100);
        }

        Dbg.WARNING_MSG("MMOGameSocketThread::Abort()");
        if (_t != null)
        {
            _t.Abort();
        }
        _t = null;

        Dbg.WARNING_MSG("MMOGameSocketThread::base.destroy()");
        base.destroy();
    }

    void OnDestroy()
    {
        destroy();
    }

    public class MMOThread
    {
        private MMOGameSocket<T> app_;

        /// <summary>
        /// Set once run returns, including after an exception, so destroy can see that the loop has
        /// ended.
        /// </summary>
        public bool over = false;

        public MMOThread(MMOGameSocket<T> app)
        {
            app_ = app;
        }

        public void run()
        {
            Dbg.INFO_MSG("MMOThread::run()");
            over = false;

            try
            {
                app_.process();
            }
            catch (Exception e)
            {
                Dbg.ERROR_MSG(e.ToString());
            }

            over = true;
            Dbg.INFO_MSG("MMOThread::end()");
        }
    }
}

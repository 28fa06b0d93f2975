/*
 * Global EventDelegate<T> for typed IDispatcher listeners, plus a bool-returning delegate.
 */
using System;

public delegate void EventDelegate<T>(T e) where T : EventArgs;

namespace TinyFrameWork
{
    public delegate bool BoolDelegate();

   
}

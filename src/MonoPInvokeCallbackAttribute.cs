/*
 * An attribute whose constructor accepts a Type and stores nothing.
 */
using System;

public sealed class MonoPInvokeCallbackAttribute : Attribute
{
    public MonoPInvokeCallbackAttribute(Type type) {}
}

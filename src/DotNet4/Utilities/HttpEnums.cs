/*
 * Select how post data, response bodies and cookies are represented: string, bytes, file path or
 * cookie collection.
 */
using System;

namespace DotNet4.Utilities
{
    public enum PostDataType : int
    {
        String = 0,
        Byte,
        FilePath
    }

    public enum ResultCookieType : int
    {
        String = 0,
        CookieCollection
    }

    public enum ResultType : int
    {
        String = 0,
        Byte
    }
}

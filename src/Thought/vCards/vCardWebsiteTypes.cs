/*
 * Flag values for website kinds; Personal and Work combine to 3.
 */
using System;

namespace Thought.vCards
{
    [Flags]
    public enum vCardWebsiteTypes : int
    {
        Default = 0,
        Personal = 1,
        Work = 2
    }
}

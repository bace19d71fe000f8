/*
 * Holds one attribute as three strings: the owning class, the attribute name and its value.
 */
using System;

namespace NorlaVik.BE
{
    public class BeAttribute
    {
        public string Class { get; set;}
        public string Attribute { get; set; }
        public string Value { get; set; }
    }
}

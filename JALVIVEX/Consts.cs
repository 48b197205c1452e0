/*
 * Holds a shared minimum date value as a public, writable static field.
 */
using System;

namespace JALVIVEX
{
    public static class Consts
    {
        public static DateTime minDate = new DateTime(2000, 1, 1);
    }
}

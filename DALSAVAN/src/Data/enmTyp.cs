/*
 * Declares enmTyp, value kinds numbered zero (Byte) through ten (AUTOINCREMENT).
 */
using System;

namespace DALSAVAN.Data
{
    public enum enmTyp
    {
        Byte,
Integer,
Long,
Single,
Double,
Currency,
Decimal,
Date,
String,
Boolean,
AUTOINCREMENT
    }
}

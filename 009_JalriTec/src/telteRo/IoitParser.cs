/*
 * Interface with a fixed COM GUID declaring one string-to-string Evaluate method.
 */
using System;
using JalriTec;
using System.Runtime.InteropServices;

namespace telteRo
{
    [Guid("DBE0E8C4-1C61-41f3-B6A4-4E2F353D3D05")]
    public interface IoitParser
    {
        String Evaluate(String xml);
    }
}

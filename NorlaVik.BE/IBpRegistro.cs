/*
 * Contract for reading a path under an hDefKey on a host, either as a string array or as string
 * pairs; each form has an overload that adds a user and password.
 */
using System;
using System.Collections.Generic;
using NorlaVik.BE;

namespace NorlaVik.BE
{
    public interface IBpRegistro
    {
        String[] Lista(String PathRegistro, UInt32 hDefKey, String Host);
        String[] Lista(String PathRegistro, UInt32 hDefKey, String Host, String User, String Pass);
        List<KeyValuePair<String, String>> Consulta(String PathRegistro, UInt32 hDefKey, String Host);
        List<KeyValuePair<String, String>> Consulta(String PathRegistro, UInt32 hDefKey, String Host, String User, String Pass);
    }
}

/*
 * Contract for running a program with an argument string and returning the outcome in a BeResult.
 */
using System;
using NorlaVik.BE;

namespace NorlaVik.BE
{
    public interface IBpComandoCMD
    {
        BeResult Executar(String Program, String Argumentos);   
    }
}

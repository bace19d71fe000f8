/*
 * Lists the four discovery kinds with fixed values 0 to 3, passed to node, delete and filter calls
 * to tell them apart.
 */
namespace NorlaVik.BE
{
    public enum BeTipoDiscover { HyperV = 0, Linux = 1, WMI = 2, SNMP = 3 }

}

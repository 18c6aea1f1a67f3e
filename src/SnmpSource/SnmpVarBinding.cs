/*
 * Holds one variable binding as a value collection; GraphView reads entry 1 as the value.
 */
namespace SnmpSource
{
    internal class SnmpVarBinding
    {
        internal SnmpValueCollection RawBindings;
    }
}

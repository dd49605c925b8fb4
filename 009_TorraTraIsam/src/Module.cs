/// <summary>
/// Its _atexit_m_appdomain returns 0 without calling or storing the function.
/// </summary>
class Module
{
    internal static unsafe int _atexit_m_appdomain(delegate *<void> _Func)
    {
        return 0;
    }
}

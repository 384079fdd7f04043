using System;

namespace TimerClass
{
    /// <summary>
    /// Liefert die aktuelle Spielzeit, wie sie die Hallenanzeige über TimerClass liest.
    /// </summary>
    public interface ITimeInterface
    {
        string getTime();
    }
}

namespace TouchPanel
{
    /// <summary>
    /// The values are wire codes and must not be renumbered. They are not in numeric order; for
    /// example, SetSysTime is 150 while the function commands are 20 to 24.
    /// </summary>
    public enum TpProtocolCommands
    {
        /// <summary>
        /// Schließt die Verbindung und stoppt den Server-Thread.
        /// </summary>
        Close = 1,

        /// <summary>
        /// Liefert die Systemzeit des Touch&Drive-Panels.
        /// </summary>
        GetSysTime = 2,

        /// <summary>
        /// Liefert die Taktknoteninformation bzw. den Sendetakt.
        /// </summary>
        GetTsAliveData = 10,

        /// <summary>
        /// Liefert das vom Touch&Drive-Panel verwendete Konfigurationsverzeichnis aus <code>a:TP3\Data\Config</code>.
        /// </summary>
        GetConfigDir = 15,

        /// <summary>
        /// Überträgt eine Datei vom Touch&Drive-Panel zur Konfigurationsdatenbank (falls die Operation erfolgreich war, wird als Ergebnis <code>-1</code> zurückgegeben).
        /// </summary>
        GetTpFile = 16,

        /// <summary>
        /// Stellt die Systemzeit des Touch&Drive-Panels ein.
        /// </summary>
        SetSysTime = 150,

        /// <summary>
        /// Liefert den aktuellen Wert eines Parameters.
        /// </summary>
        GetParamValue = 20,

        /// <summary>
        /// Stellt den Wert eines Parameters ein.
        /// </summary>
        SetParamValue = 21,

        /// <summary>
        /// Liefert den aktuellen Wert einer Funktion (TP -> Touch & Drive DataFlow control).
        /// </summary>
        GetFunctionState = 22,

        /// <summary>
        /// Stellt den Wert einer Funktion ein (Touch & Drive DataFlow control -> TP).
        /// </summary>
        SetFunctionInput = 23,

        /// <summary>
        /// Liefert alle Funktionen und deren aktuelle Werte (TP -> Touch & Drive DataFlow Control).
        /// </summary>
        GetFunctionValues = 24,


        /// <summary>
        /// Stellt die Werte für mehrere Funktionen ein (Touch & Drive DataFlow control -> TP).
        /// </summary>
        SetMultiFunctionValues = 101,

        /// <summary>
        /// Liefert alle Variablen und deren aktuelle Werte (TP -> Touch & Drive DataFlow Control).
        /// Übergabe: SignalCount, Signals
        /// </summary>
        GetMultiFunctionValues = 100



    }
}

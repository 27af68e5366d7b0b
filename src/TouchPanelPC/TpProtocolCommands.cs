using System;
using System.Net.Sockets;
using System.Xml.Serialization;

namespace TouchPanelPC
{
    #region TpProtocolCommand Enum

    /// <summary>Protocol commands</summary>
    public enum TpProtocolCommands
    {
        /// <summary>
        /// After Close the table closes the socket, so no command can follow it on the same
        /// connection.
        /// </summary>
        Close       =  1,       //   "Close"                         After this command the socket will be closed by the table
        GetSysTime  =  2,       //   "GetSysTime"
        /// <summary>
        /// Values are not contiguous; each must match the machine's code, so members are not
        /// renumbered.
        /// </summary>
        GetTsAliveData  = 10,   //   "GetTsAliveData"
        GetConfigDir = 15,      //   "GetConfigDir"
        GetTpFile = 16,         //   "GetTpFile" <filename>
        GetParamValue = 20,     //   "GetParamValue" <Paramerter>
        SetParamValue = 21,     //   "SetParamValue" <Paramerter> <Value>
        GetFunctionState = 22,  //   "GetFunctionState" <ControlUnit> <FunctionName>
        SetFunctionInput = 23,  //   "SetFunctionInput" <ControlUnit> <Function> <FunctionInput>
        GetFunctionValues = 24, //   "GetFunctionValues" <ControlUnit> <Function>
    }
    #endregion
}

/*
 * Declares the shared enumerations for device states, channels, command codes, device types and
 * serial settings. Code in this namespace that names Parity or StopBits gets the enums below, not
 * the System.IO.Ports types.
 */
using System.IO.Ports;

namespace DustToolTest
{
    /// <summary>
    /// Null is -1, below None; the later members count up from None, so Initializing is 1 and Ready
    /// is 6.
    /// </summary>
    public enum State { Null = -1, None = 0, Initializing, Search, RoutingTableSearch, DeviceSearch, Ready };
    public enum Channel { USART0 = 0, USART1, USART2, USB, RF, Unknown }
    /// <summary>
    /// Codes are grouped by hundreds, and each unnumbered member is one more than the one before
    /// it, so ReadFlowInfo is 106 and SaveFlowInfo is 156.
    /// </summary>
    public enum CommandType
    {
        FromFile = -2, None = -1,
        ReadParameters = 100, ReadName, ReadAveragingTime, ReadRelays, ReadAlarmDelay, ReadAlarmLevels, ReadFlowInfo,
        SaveParameters = 150, SaveName, SaveAveragingTime, SaveRelays, SaveAlarmDelay, SaveAlarmLevels, SaveFlowInfo,
        Echo = 201, WriteRoutingTableRow = 211, ClearRoutingTable, StartNetworkSearch = 221,
        ReadCalibration = 300, ReadmACalibration, SaveCalibration = 350, SavemACalibration, CalculateMultiPoints,
        ReadProperties = 400, ReadUsart0, ReadUsart1, ReadUsart2, ReadUSB, ReadRF, 
        /// <summary>
        /// DeviceLock at 406 follows ReadRF at 405 directly, and FeaturesRead comes to 415.
        /// </summary>
        DeviceLock = 406, DevicePWUpdate, SntLock, SntPWUpdate, ProgramDevice,
        IDRead, AddressRead, SerialRead, SensitivityRead, FeaturesRead,
        /// <summary>
        /// SaveRF is 455, so IDSave is 456, 45 above IDRead rather than 50.
        /// </summary>
        SaveProperties = 450, SaveUsart0, SaveUsart1, SaveUsart2, SaveUSB, SaveRF,
        IDSave, AddressSave, SerialSave, SensitivitySave, FeaturesSave,
        Identify = 500, Reset, Disconnect, 
        SaveZeroSpan, ReadZeroSpan, StartZeroSpan, StopZeroSpan,
        SaveAutoSetup, ReadAutoSetup, StartAutoSetup, StopAutoSetup,
        ReadZeroSpanResults,
        ReadAutoSetupTime
    };
    public enum DevType { NA = -1, 
        TB_PC = 0, TB_SONDI = 201, TB_SNIFTER = 203,
        /// <summary>
        /// TB_CURVE is 207 and TB_EDGE is 208.
        /// </summary>
        TB_PLATFORM_MINI = 205, TB_PLATFORM = 206, TB_CURVE, TB_EDGE, 
        TB_REPEATER = 209,
        TB_SIGNALGEN = 210,
        TB_WIRELESS_DEVICE = 211,
        TB_WIRELESS_HOST = 212,
        TB_SIGNALGEN2 = 214,
        TB_MONITOR = 213  };
    /// <summary>
    /// These are ordinal indices, not rates: b1200 is 0 and b115200 is 11.
    /// </summary>
    public enum Baud { b1200, b2400, b4800, b9600, b14400, b19200, b28800, b33400, b38400, b56000, b57600, b115200 };
    public enum Parity { even, odd, none };
    public enum StopBits { one, onehalf, two };
    public enum RFPowerControlValue { _1uW, _10uW, _100uW, _1mW, _5mW, _10mW };
    public enum ChannelProtocol { Text, Modbus, Sintrol };


}

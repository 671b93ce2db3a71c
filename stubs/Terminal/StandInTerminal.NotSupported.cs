/*
 * Stand-in for the terminal's COM library (zkemkeeper): the IZKEM members that the stand-in does not
 * answer. Each gives the device's "not supported" answer: false, 0 or null, with every out
 * argument cleared; none does anything else.
 */
namespace Terminal
{
    using System;

    public partial class StandInTerminal
    {
        public bool ClearAdministrators(int dwMachineNumber) { return false; }
        public bool DeleteEnrollData(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber) { return false; }
        public bool ReadSuperLogData(int dwMachineNumber) { return false; }
        public bool ReadAllSLogData(int dwMachineNumber) { return false; }
        public bool ReadAllGLogData(int dwMachineNumber) { return false; }
        public bool EnableUser(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, bool bFlag) { return false; }
        public bool EnableDevice(int dwMachineNumber, bool bFlag) { return false; }
        public bool GetDeviceStatus(int dwMachineNumber, int dwStatus, ref int dwValue) { return false; }
        public bool GetDeviceInfo(int dwMachineNumber, int dwInfo, ref int dwValue) { return false; }
        public bool SetDeviceInfo(int dwMachineNumber, int dwInfo, int dwValue) { return false; }
        public bool SetDeviceTime(int dwMachineNumber) { return false; }
        public void PowerOnAllDevice() { }
        public bool PowerOffDevice(int dwMachineNumber) { return false; }
        public bool ModifyPrivilege(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, int dwMachinePrivilege) { return false; }
        public void GetLastError(ref int dwErrorCode) { }
        public bool GetEnrollData(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, ref int dwMachinePrivilege, ref int dwEnrollData, ref int dwPassWord) { return false; }
        public bool SetEnrollData(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, int dwMachinePrivilege, ref int dwEnrollData, int dwPassWord) { return false; }
        public bool GetDeviceTime(int dwMachineNumber, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond) { return false; }
        public bool GetGeneralLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwEnrollNumber, ref int dwEMachineNumber, ref int dwVerifyMode, ref int dwInOutMode, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute) { return false; }
        public bool GetSuperLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwSEnrollNumber, ref int Params4, ref int Params1, ref int Params2, ref int dwManipulation, ref int Params3, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute) { return false; }
        public bool GetAllSLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwSEnrollNumber, ref int Params4, ref int Params1, ref int Params2, ref int dwManipulation, ref int Params3, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute) { return false; }
        public bool GetAllGLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwEnrollNumber, ref int dwEMachineNumber, ref int dwVerifyMode, ref int dwInOutMode, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute) { return false; }
        public void ConvertPassword(int dwSrcPSW, ref int dwDestPSW, int dwLength) { }
        public bool ReadAllUserID(int dwMachineNumber) { return false; }
        public bool GetAllUserID(int dwMachineNumber, ref int dwEnrollNumber, ref int dwEMachineNumber, ref int dwBackupNumber, ref int dwMachinePrivilege, ref int dwEnable) { return false; }
        public bool GetSerialNumber(int dwMachineNumber, out string dwSerialNumber) { dwSerialNumber = null; return false; }
        public bool ClearKeeperData(int dwMachineNumber) { return false; }
        public int GetBackupNumber(int dwMachineNumber) { return 0; }
        public bool GetProductCode(int dwMachineNumber, out string lpszProductCode) { lpszProductCode = null; return false; }
        public bool GetFirmwareVersion(int dwMachineNumber, ref string strVersion) { return false; }
        public bool GetSDKVersion(ref string strVersion) { return false; }
        public bool ClearGLog(int dwMachineNumber) { return false; }
        public int GetFPTempLength(ref byte dwEnrollData) { return 0; }
        public bool Connect_Com(int ComPort, int MachineNumber, int BaudRate) { return false; }
        public bool SetUserInfo(int dwMachineNumber, int dwEnrollNumber, string Name, string Password, int Privilege, bool Enabled) { return false; }
        public bool GetUserInfo(int dwMachineNumber, int dwEnrollNumber, ref string Name, ref string Password, ref int Privilege, ref bool Enabled) { return false; }
        public bool SetDeviceIP(int dwMachineNumber, string IPAddr) { return false; }
        public bool GetDeviceIP(int dwMachineNumber, ref string IPAddr) { return false; }
        public bool GetUserTmp(int dwMachineNumber, int dwEnrollNumber, int dwFingerIndex, ref byte TmpData, ref int TmpLength) { return false; }
        public bool SetUserTmp(int dwMachineNumber, int dwEnrollNumber, int dwFingerIndex, ref byte TmpData) { return false; }
        public bool GetAllUserInfo(int dwMachineNumber, ref int dwEnrollNumber, ref string Name, ref string Password, ref int Privilege, ref bool Enabled) { return false; }
        public bool DelUserTmp(int dwMachineNumber, int dwEnrollNumber, int dwFingerIndex) { return false; }
        public bool RefreshData(int dwMachineNumber) { return false; }
        public bool FPTempConvert(ref byte TmpData1, ref byte TmpData2, ref int Size) { return false; }
        public bool SetCommPassword(int CommKey) { return false; }
        public bool GetUserGroup(int dwMachineNumber, int dwEnrollNumber, ref int UserGrp) { return false; }
        public bool SetUserGroup(int dwMachineNumber, int dwEnrollNumber, int UserGrp) { return false; }
        public bool GetTZInfo(int dwMachineNumber, int TZIndex, ref string TZ) { return false; }
        public bool SetTZInfo(int dwMachineNumber, int TZIndex, string TZ) { return false; }
        public bool GetUnlockGroups(int dwMachineNumber, ref string Grps) { return false; }
        public bool SetUnlockGroups(int dwMachineNumber, string Grps) { return false; }
        public bool GetGroupTZs(int dwMachineNumber, int GroupIndex, ref int TZs) { return false; }
        public bool SetGroupTZs(int dwMachineNumber, int GroupIndex, ref int TZs) { return false; }
        public bool GetUserTZs(int dwMachineNumber, int dwEnrollNumber, ref int TZs) { return false; }
        public bool SetUserTZs(int dwMachineNumber, int dwEnrollNumber, ref int TZs) { return false; }
        public bool ACUnlock(int dwMachineNumber, int Delay) { return false; }
        public bool GetACFun(ref int ACFun) { return false; }
        public bool GetGeneralLogDataStr(int dwMachineNumber, ref int dwEnrollNumber, ref int dwVerifyMode, ref int dwInOutMode, ref string TimeStr) { return false; }
        public bool GetUserTmpStr(int dwMachineNumber, int dwEnrollNumber, int dwFingerIndex, ref string TmpData, ref int TmpLength) { return false; }
        public bool SetUserTmpStr(int dwMachineNumber, int dwEnrollNumber, int dwFingerIndex, string TmpData) { return false; }
        public bool GetEnrollDataStr(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, ref int dwMachinePrivilege, ref string dwEnrollData, ref int dwPassWord) { return false; }
        public bool SetEnrollDataStr(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassWord) { return false; }
        public bool GetGroupTZStr(int dwMachineNumber, int GroupIndex, ref string TZs) { return false; }
        public bool SetGroupTZStr(int dwMachineNumber, int GroupIndex, string TZs) { return false; }
        public bool GetUserTZStr(int dwMachineNumber, int dwEnrollNumber, ref string TZs) { return false; }
        public bool SetUserTZStr(int dwMachineNumber, int dwEnrollNumber, string TZs) { return false; }
        public bool FPTempConvertStr(string TmpData1, ref string TmpData2, ref int Size) { return false; }
        public int GetFPTempLengthStr(string dwEnrollData) { return 0; }
        public bool GetUserInfoByPIN2(int dwMachineNumber, ref string Name, ref string Password, ref int Privilege, ref bool Enabled) { return false; }
        public bool GetUserInfoByCard(int dwMachineNumber, ref string Name, ref string Password, ref int Privilege, ref bool Enabled) { return false; }
        public int get_CardNumber(int Index) { return 0; }
        public void set_CardNumber(int Index, int pVal) { }
        public bool CaptureImage(bool FullImage, ref int Width, ref int Height, ref byte Image, string ImageFile) { return false; }
        public bool UpdateFirmware(string FirmwareFile) { return false; }
        public bool StartEnroll(int UserID, int FingerID) { return false; }
        public bool StartVerify(int UserID, int FingerID) { return false; }
        public bool StartIdentify() { return false; }
        public bool CancelOperation() { return false; }
        public bool QueryState(ref int State) { return false; }
        public bool BackupData(string DataFile) { return false; }
        public bool RestoreData(string DataFile) { return false; }
        public bool WriteLCD(int Row, int Col, string Text) { return false; }
        public bool ClearLCD() { return false; }
        public bool Beep(int DelayMS) { return false; }
        public bool PlayVoice(int Position, int Length) { return false; }
        public bool PlayVoiceByIndex(int Index) { return false; }
        public bool EnableClock(int Enabled) { return false; }
        public bool GetUserIDByPIN2(int PIN2, ref int UserID) { return false; }
        public bool GetPIN2(int UserID, ref int PIN2) { return false; }
        public bool FPTempConvertNew(ref byte TmpData1, ref byte TmpData2, ref int Size) { return false; }
        public bool FPTempConvertNewStr(string TmpData1, ref string TmpData2, ref int Size) { return false; }
        public bool ReadAllTemplate(int dwMachineNumber) { return false; }
        public bool DisableDeviceWithTimeOut(int dwMachineNumber, int TimeOutSec) { return false; }
        public bool SetDeviceTime2(int dwMachineNumber, int dwYear, int dwMonth, int dwDay, int dwHour, int dwMinute, int dwSecond) { return false; }
        public bool ClearSLog(int dwMachineNumber) { return false; }
        public bool RestartDevice(int dwMachineNumber) { return false; }
        public bool GetDeviceMAC(int dwMachineNumber, ref string sMAC) { return false; }
        public bool SetDeviceMAC(int dwMachineNumber, string sMAC) { return false; }
        public bool GetWiegandFmt(int dwMachineNumber, ref string sWiegandFmt) { return false; }
        public bool SetWiegandFmt(int dwMachineNumber, string sWiegandFmt) { return false; }
        public bool ClearSMS(int dwMachineNumber) { return false; }
        public bool GetSMS(int dwMachineNumber, int ID, ref int Tag, ref int ValidMinutes, ref string StartTime, ref string Content) { return false; }
        public bool SetSMS(int dwMachineNumber, int ID, int Tag, int ValidMinutes, string StartTime, string Content) { return false; }
        public bool DeleteSMS(int dwMachineNumber, int ID) { return false; }
        public bool SetUserSMS(int dwMachineNumber, int dwEnrollNumber, int SMSID) { return false; }
        public bool DeleteUserSMS(int dwMachineNumber, int dwEnrollNumber, int SMSID) { return false; }
        public bool GetCardFun(int dwMachineNumber, ref int CardFun) { return false; }
        public bool ClearUserSMS(int dwMachineNumber) { return false; }
        public bool SetDeviceCommPwd(int dwMachineNumber, int CommKey) { return false; }
        public bool GetDoorState(int MachineNumber, ref int State) { return false; }
        public bool GetVendor(ref string strVendor) { return false; }
        public bool GetSensorSN(int dwMachineNumber, ref string SensorSN) { return false; }
        public bool ReadCustData(int dwMachineNumber, ref string CustData) { return false; }
        public bool WriteCustData(int dwMachineNumber, string CustData) { return false; }
        public bool BeginBatchUpdate(int dwMachineNumber, int UpdateFlag) { return false; }
        public bool BatchUpdate(int dwMachineNumber) { return false; }
        public bool ClearData(int dwMachineNumber, int DataFlag) { return false; }
        public bool GetDataFile(int dwMachineNumber, int DataFlag, string FileName) { return false; }
        public bool WriteCard(int dwMachineNumber, int dwEnrollNumber, int dwFingerIndex1, ref byte TmpData1, int dwFingerIndex2, ref byte TmpData2, int dwFingerIndex3, ref byte TmpData3, int dwFingerIndex4, ref byte TmpData4) { return false; }
        public bool GetGeneralExtLogData(int dwMachineNumber, ref int dwEnrollNumber, ref int dwVerifyMode, ref int dwInOutMode, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond, ref int dwWorkCode, ref int dwReserved) { return false; }
        public bool EmptyCard(int dwMachineNumber) { return false; }
        public bool GetDeviceStrInfo(int dwMachineNumber, int dwInfo, out string Value) { Value = null; return false; }
        public bool GetSysOption(int dwMachineNumber, string Option, out string Value) { Value = null; return false; }
        public bool SetUserInfoEx(int dwMachineNumber, int dwEnrollNumber, int VerifyStyle, ref byte Reserved) { return false; }
        public bool GetUserInfoEx(int dwMachineNumber, int dwEnrollNumber, out int VerifyStyle, out byte Reserved) { VerifyStyle = 0; Reserved = 0; return false; }
        public bool DeleteUserInfoEx(int dwMachineNumber, int dwEnrollNumber) { return false; }
        public bool SSR_GetAllUserInfo(int dwMachineNumber, out string dwEnrollNumber, out string Name, out string Password, out int Privilege, out bool Enabled) { dwEnrollNumber = null; Name = null; Password = null; Privilege = 0; Enabled = false; return false; }
        public bool SSR_GetUserTmp(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex, out byte TmpData, out int TmpLength) { TmpData = 0; TmpLength = 0; return false; }
        public bool SSR_GetUserTmpStr(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex, out string TmpData, out int TmpLength) { TmpData = null; TmpLength = 0; return false; }
        public bool SSR_DeleteEnrollData(int dwMachineNumber, string dwEnrollNumber, int dwBackupNumber) { return false; }
        public bool SSR_SetUserTmp(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex, ref byte TmpData) { return false; }
        public bool SSR_SetUserTmpStr(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex, string TmpData) { return false; }
        public bool SSR_DelUserTmp(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex) { return false; }
        public void set_STR_CardNumber(int Index, string pVal) { }
        public string get_STR_CardNumber(int Index) { return null; }
        public bool SetWorkCode(int WorkCodeID, int AWorkCode) { return false; }
        public bool GetWorkCode(int WorkCodeID, out int AWorkCode) { AWorkCode = 0; return false; }
        public bool DeleteWorkCode(int WorkCodeID) { return false; }
        public bool ClearWorkCode() { return false; }
        public bool ReadAttRule(int dwMachineNumber) { return false; }
        public bool ReadDPTInfo(int dwMachineNumber) { return false; }
        public bool SaveTheDataToFile(int dwMachineNumber, string TheFilePath, int FileFlag) { return false; }
        public bool ReadTurnInfo(int dwMachineNumber) { return false; }
        public bool SSR_OutPutHTMLRep(int dwMachineNumber, string dwEnrollNumber, string AttFile, string UserFile, string DeptFile, string TimeClassFile, string AttruleFile, int BYear, int BMonth, int BDay, int BHour, int BMinute, int BSecond, int EYear, int EMonth, int EDay, int EHour, int EMinute, int ESecond, string TempPath, string OutFileName, int HTMLFlag, int resv1, string resv2) { return false; }
        public bool ReadAOptions(string AOption, out string AValue) { AValue = null; return false; }
        public bool ReadRTLog(int dwMachineNumber) { return false; }
        public bool GetRTLog(int dwMachineNumber) { return false; }
        public bool GetHIDEventCardNumAsStr(out string strHIDEventCardNum) { strHIDEventCardNum = null; return false; }
        public bool GetStrCardNumber(out string ACardNumber) { ACardNumber = null; return false; }
        public bool SetStrCardNumber(string ACardNumber) { return false; }
        public bool CancelBatchUpdate(int dwMachineNumber) { return false; }
        public bool SetSysOption(int dwMachineNumber, string Option, string Value) { return false; }
        public bool Connect_Modem(int ComPort, int MachineNumber, int BaudRate, string Telephone) { return false; }
        public bool UseGroupTimeZone() { return false; }
        public bool SetHoliday(int dwMachineNumber, string Holiday) { return false; }
        public bool GetHoliday(int dwMachineNumber, ref string Holiday) { return false; }
        public bool SetDaylight(int dwMachineNumber, int Support, string BeginTime, string EndTime) { return false; }
        public bool GetDaylight(int dwMachineNumber, ref int Support, ref string BeginTime, ref string EndTime) { return false; }
        public bool SSR_SetUnLockGroup(int dwMachineNumber, int CombNo, int Group1, int Group2, int Group3, int Group4, int Group5) { return false; }
        public bool SSR_GetUnLockGroup(int dwMachineNumber, int CombNo, ref int Group1, ref int Group2, ref int Group3, ref int Group4, ref int Group5) { return false; }
        public bool SSR_SetGroupTZ(int dwMachineNumber, int GroupNo, int Tz1, int Tz2, int Tz3, int VaildHoliday, int VerifyStyle) { return false; }
        public bool SSR_GetGroupTZ(int dwMachineNumber, int GroupNo, ref int Tz1, ref int Tz2, ref int Tz3, ref int VaildHoliday, ref int VerifyStyle) { return false; }
        public bool SSR_GetHoliday(int dwMachineNumber, int HolidayID, ref int BeginMonth, ref int BeginDay, ref int EndMonth, ref int EndDay, ref int TimeZoneID) { return false; }
        public bool SSR_SetHoliday(int dwMachineNumber, int HolidayID, int BeginMonth, int BeginDay, int EndMonth, int EndDay, int TimeZoneID) { return false; }
        public bool GetPlatform(int dwMachineNumber, ref string Platform) { return false; }
        public bool SSR_SetUserSMS(int dwMachineNumber, string dwEnrollNumber, int SMSID) { return false; }
        public bool SSR_DeleteUserSMS(int dwMachineNumber, string dwEnrollNumber, int SMSID) { return false; }
        public bool IsTFTMachine(int dwMachineNumber) { return false; }
        public bool SSR_EnableUser(int dwMachineNumber, string dwEnrollNumber, bool bFlag) { return false; }
        public bool SendCMDMsg(int dwMachineNumber, int Param1, int Param2) { return false; }
        public bool SendFile(int dwMachineNumber, string FileName) { return false; }
        public bool SetLanguageByID(int dwMachineNumber, int LanguageID, string Language) { return false; }
        public bool ReadFile(int dwMachineNumber, string FileName, string FilePath) { return false; }
        public bool SetLastCount(int count) { return false; }
        public bool SetCustomizeAttState(int dwMachineNumber, int StateID, int NewState) { return false; }
        public bool DelCustomizeAttState(int dwMachineNumber, int StateID) { return false; }
        public bool EnableCustomizeAttState(int dwMachineNumber, int StateID, int Enable) { return false; }
        public bool SetCustomizeVoice(int dwMachineNumber, int VoiceID, string FileName) { return false; }
        public bool DelCustomizeVoice(int dwMachineNumber, int VoiceID) { return false; }
        public bool EnableCustomizeVoice(int dwMachineNumber, int VoiceID, int Enable) { return false; }
        public bool StartEnrollEx(string UserID, int FingerID, int Flag) { return false; }
        public bool SSR_SetUserTmpExt(int dwMachineNumber, int IsDeleted, string dwEnrollNumber, int dwFingerIndex, ref byte TmpData) { return false; }
        public bool SSR_DelUserTmpExt(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex) { return false; }
        public bool SSR_DeleteEnrollDataExt(int dwMachineNumber, string dwEnrollNumber, int dwBackupNumber) { return false; }
        public bool SSR_GetWorkCode(int AWorkCode, out string Name) { Name = null; return false; }
        public bool SSR_SetWorkCode(int AWorkCode, string Name) { return false; }
        public bool SSR_DeleteWorkCode(int PIN) { return false; }
        public bool SSR_ClearWorkCode() { return false; }
        public bool SSR_GetSuperLogData(int MachineNumber, out int Number, out string Admin, out string User, out int Manipulation, out string Time, out int Params1, out int Params2, out int Params3) { Number = 0; Admin = null; User = null; Manipulation = 0; Time = null; Params1 = 0; Params2 = 0; Params3 = 0; return false; }
        public bool SSR_SetShortkey(int ShortKeyID, int ShortKeyFun, int StateCode, string StateName, int StateAutoChange, string StateAutoChangeTime) { return false; }
        public bool SSR_GetShortkey(int ShortKeyID, ref int ShortKeyFun, ref int StateCode, ref string StateName, ref int AutoChange, ref string AutoChangeTime) { return false; }
        public bool Connect_USB(int MachineNumber) { return false; }
        public bool GetSuperLogData2(int dwMachineNumber, ref int dwTMachineNumber, ref int dwSEnrollNumber, ref int Params4, ref int Params1, ref int Params2, ref int dwManipulation, ref int Params3, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecs) { return false; }
        public bool GetUserFace(int dwMachineNumber, string dwEnrollNumber, int dwFaceIndex, ref byte TmpData, ref int TmpLength) { return false; }
        public bool SetUserFace(int dwMachineNumber, string dwEnrollNumber, int dwFaceIndex, ref byte TmpData, int TmpLength) { return false; }
        public bool DelUserFace(int dwMachineNumber, string dwEnrollNumber, int dwFaceIndex) { return false; }
        public bool GetUserFaceStr(int dwMachineNumber, string dwEnrollNumber, int dwFaceIndex, ref string TmpData, ref int TmpLength) { return false; }
        public bool SetUserFaceStr(int dwMachineNumber, string dwEnrollNumber, int dwFaceIndex, string TmpData, int TmpLength) { return false; }
        public bool GetUserTmpEx(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex, out int Flag, out byte TmpData, out int TmpLength) { Flag = 0; TmpData = 0; TmpLength = 0; return false; }
        public bool GetUserTmpExStr(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex, out int Flag, out string TmpData, out int TmpLength) { Flag = 0; TmpData = null; TmpLength = 0; return false; }
        public bool SetUserTmpEx(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex, int Flag, ref byte TmpData) { return false; }
        public bool SetUserTmpExStr(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex, int Flag, string TmpData) { return false; }
        public bool MergeTemplate(IntPtr Templates, int FingerCount, ref byte TemplateDest, ref int FingerSize) { return false; }
        public bool SplitTemplate(ref byte Template, IntPtr Templates, ref int FingerCount, ref int FingerSize) { return false; }
        public bool ReadUserAllTemplate(int dwMachineNumber, string dwEnrollNumber) { return false; }
        public bool UpdateFile(string FileName) { return false; }
        public bool ReadLastestLogData(int dwMachineNumber, int NewLog, int dwYear, int dwMonth, int dwDay, int dwHour, int dwMinute, int dwSecond) { return false; }
        public bool SetOptionCommPwd(int dwMachineNumber, string CommKey) { return false; }
        public bool ReadSuperLogDataEx(int dwMachineNumber, int dwYear_S, int dwMonth_S, int dwDay_S, int dwHour_S, int dwMinute_S, int dwSecond_S, int dwYear_E, int dwMonth_E, int dwDay_E, int dwHour_E, int dwMinute_E, int dwSecond_E, int dwLogIndex) { return false; }
        public bool GetSuperLogDataEx(int dwMachineNumber, ref string EnrollNumber, ref int Params4, ref int Params1, ref int Params2, ref int dwManipulation, ref int Params3, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond) { return false; }
        public bool GetPhotoByName(int dwMachineNumber, string PhotoName, out byte PhotoData, out int PhotoLength) { PhotoData = 0; PhotoLength = 0; return false; }
        public bool GetPhotoNamesByTime(int dwMachineNumber, int iFlag, string sTime, string eTime, out string AllPhotoName) { AllPhotoName = null; return false; }
        public bool ClearPhotoByTime(int dwMachineNumber, int iFlag, string sTime, string eTime) { return false; }
        public bool GetPhotoCount(int dwMachineNumber, out int count, int iFlag) { count = 0; return false; }
        public bool ClearDataEx(int dwMachineNumber, string TableName) { return false; }
        public bool GetDataFileEx(int dwMachineNumber, string SourceFileName, string DestFileName) { return false; }
        public bool SSR_SetDeviceData(int dwMachineNumber, string TableName, string Datas, string Options) { return false; }
        public bool SSR_GetDeviceData(int dwMachineNumber, out string Buffer, int BufferSize, string TableName, string FiledNames, string Filter, string Options) { Buffer = null; return false; }
    }
}

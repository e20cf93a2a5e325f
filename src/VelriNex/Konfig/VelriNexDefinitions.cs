/*
 * Defines the enums for controller commands, power states, fault codes, addressable elements and
 * the options offered for module, mains and battery failure behaviour. Most members take implicit
 * values counting up from zero, so their written order is the number seen by any cast. Members
 * given explicit numbers fix those numbers independently of order.
 */
using System.Windows.Forms; 

namespace VelriNex.Konfig
{
  public enum TimerTargets 
  {
	  None, 
	  WetterGrpZu, 
	  WetterGrpRuecksetzen, 
	  LüftungAuf, 
	  LüftungStop, 
	  LüftungZu, 
	  ÜberWetterGrpRuecksetzen, 
	  ÜberWetterGrpZu, 
	  ÜberLüftungAuf, 
	  ÜberLüftungStop, 
	  ÜberLüftungZu
  };
 
  /// <summary>
  /// Every member has an explicit hexadecimal code, so a member can be renamed freely, but changing
  /// a value changes what every cast to or from a number produces.
  /// </summary>
  internal enum VelriNexCommands
  {
    WriteParams = 0xa1,
    ReadParams = 0xa3, 
    EraseParams = 0xb9, 
    WriteFlashBlock = 0xd1, 
    WriteFlash = 0xd3, 
    ReadFlash = 0xd5, 
    EraseFlash = 0xd7, 
    SetStatusFlash = 0xd9, 
    JumpToLoader = 0xda, 
    WhichMode = 0xdc, 
    CPU_Info = 0xad,
    
    DIAGDATA = 0xc1,
    
    VERSIONINFO = 0xcb, 
    SETCURRTIME = 0xf3, 
    GETCURRTIME = 0xf5, 
    SETSAVTIME = 0xf7 
  };
  
  /// <summary>
  /// The values 0 to 9 are explicit and contiguous, with UNKNOWN = 9 as the last, so any number
  /// above 9 cast to this type matches no named member.
  /// </summary>
  internal enum PowerStates
  {
    IDLE = 0,
    CCURR = 1,
    CVOLT_OVR = 2,
    CVOLT_FLT = 3,
    FAIL_RESTART = 4,
    FAIL_RESTART_TMO = 5,
    BATTEST = 6,
    WAIT4POWERUP = 7,
    DISABLED = 8,
    UNKNOWN = 9
  };
  
  /// <summary>
  /// Störungen des VelriNexs.
  /// </summary>
  internal enum VelriNexStör
  {
    /// <summary>
    /// Fault codes start at 1, so a zero cast to this type matches no member, and MotorLinie1 to
    /// MotorLinie6 run from 10 to 15, which makes motor line n equal to 9 + n.
    /// </summary>
    HSEKurzschluss = 1,
    HSEBruch = 2,
    RMKurzschluss = 3,
    RMBruch = 4,
    NotZuFehler = 5,
    Netzausfall = 6,
    Akkustörung = 7,
    KurzschlAnzeige = 8,
    Busstoerung = 9,
    MotorLinie1 = 10,
    MotorLinie2 = 11,
    MotorLinie3 = 12,
    MotorLinie4 = 13,
    MotorLinie5 = 14,
    MotorLinie6 = 15,
    Wartung = 16,
    ExtRMErr = 17
  };
  
  internal enum VelriNexElements
  {
    /// <summary>
    /// None is -1, which keeps it outside the range 0..6, while Motorlinie1 to Motorlinie6 equal
    /// their own line number, so casting an int n gives line n directly.
    /// </summary>
    None = -1,
    SystemBasis = 0, 
    Motorlinie1 = 1, 
    Motorlinie2 = 2, 
    Motorlinie3 = 3, 
    Motorlinie4 = 4, 
    Motorlinie5 = 5, 
    Motorlinie6 = 6
  };

  /// <summary>
  /// Parameter, mit denen das Verhalten des WetterControllers im Störungsfalle beeinflusst werden kann.
  /// </summary>
  public enum WartungsModi
  {
    /// <summary>
    /// The members take the implicit values 0 to 4 in the order written, so any number cast to or
    /// from this enum depends on that order.
    /// </summary>
    Blinken_am_CM,

    Blinken_und_Melderelais_am_CM,

    Allen_DMs_Lüftung_Auf_blockiert,

    Blinken_Allen_DMs_Lüftung_Auf_blockiert,

    Blinken_Relais_Lüftung_Auf_blockiert
  };
  /// <summary>
  /// Parameter, die die regionalen Einstellungsmöglichkeiten vorgeben.
  /// </summary>
  internal enum Regionalisierung
  {
    Deutschland, Österreich
  }
  

  public enum AkkuAusfallEnum
  {
	  /// <summary>
	  /// The implicit values run from 0 to 3, which makes Störungsmeldung (0) the default of an
	  /// unassigned field of this type.
	  /// </summary>
	  Störungsmeldung, Akkuüberwachung_inaktiv, Störungsmeldung_und_Fenster_Auf, Störungsmeldung_und_Fenster_Zu
  };
  
  public enum NetzAusfallEnum
  {
	  Stromsparbetrieb, 
	  Alle_Fenster_Schließen, 
	  Lüftungsbetrib_Zulassen, 
	  Alle_Fenster_Öffnen, 
	  Nur_Lüftungsbetrieb_Zu, 
	  Nur_Lüftungsbetrieb_Auf
  };

  /// <summary>
  /// The implicit values form a bit pattern: DMs is 1, SMs is 2, PMs is 4, and each combined member
  /// is their sum, so Sammelstörung_SMs_DMs_PMs = 7. The enum is not marked Flags.
  /// </summary>
  public enum SignalModulRelOptEnum
  {
	  Keine_Weitere_Funktion, 
	  Sammelstörung_DMs, 
	  Sammelstörung_SMs, 
	  Sammelstörung_SMs_DMs,
	  Sammelstörung_PMs,
	  Sammelstörung_DMs_PMs,
	  Sammelstörung_SMs_PMs,
	  Sammelstörung_SMs_DMs_PMs
  };
  
  public enum DriveModulEndlageEnum
  {
	  Nicht_vorhanden, Endlagemeldung_Zu, Endlagemeldung_Auf, Endlagemeldung_Blink_Zu, Endlagemeldung_Blink_Auf, 
	  Sperreingang_Auf,  Sperreingang_Zu, Sperreingang_Auf_Zu
  };
  
  public enum DriveModulLedEnum
  {
	  Standardfunktion, Alternative_Fkt
  };

  public enum SensorModulLEDAlarm
  {
	  Bei_ausgelöstem_Alarm, 
	  Alternative_Fkt
  };
  
  public enum SensorModulLEDBetrieb
  {
	  Spannungsversorgung, 
	  Alternative_Fkt
  };
  
  public enum SensorModulLEDStörung
  {
	  Blinken_bei_Störungen, 
	  Alternative_Fkt
  };
  
  public enum SensorModulLEDFAuf
  {
	  Während_des_Betriebs, 
	  Alternative_Fkt
  };
  
  public enum SensorModulMelderelaisEnum
  {
	  Nie, Alarm_RWA_Taster, Alarm_RWA_AUF_Taster, Alarm_RWA_ZU_Taster, Fenster_AUF_der_Gruppe, 
	  Fenster_ZU_der_Gruppe, Störung_der_Gruppe, Sammelstörung, Allgemeiner_Alarm_der_Gruppe
  };
  
  public enum DMTastenStatus
  {
	  Stop, 
	  Auf, 
	  Zu
  };

}

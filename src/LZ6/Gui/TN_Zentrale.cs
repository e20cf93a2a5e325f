using System;
using System.Text;
using System.Resources;
using System.Globalization;
using System.Windows.Forms;
using USB;
using LZ6.Gui.TabPages;

namespace LZ6.Gui{
  internal class TN_Zentrale : TN_Base{
    EepromData thisKonf;
    Boolean realdevice;
    TN_FirmwareUpdate detachedFirmwareNode = null;
    public void SetRealDevice(Boolean isreal){
        realdevice = isreal;
    }
    /// <summary>
    /// Whatever isreal is, cfg becomes the held configuration; refreshGui then pushes its
    /// parameters into the GUI at once.
    /// </summary>
    public void SetKonfig(EepromData cfg, Boolean isreal,Boolean refreshGui){
        if (isreal){ 
            thisKonf = cfg;
        }else if (thisKonf != null){ 
            thisKonf = cfg;
        }else{ 
            thisKonf = cfg;
        }
        if (refreshGui){
            loadBetriebsParameter2Gui();
        }
    }
    public EepromData GetKonfig(){
        return thisKonf;
    }
    public TN_Zentrale(string suggestedName, TabControl tp)
        : base(suggestedName,tp)
    {
        // With a connected device, its product string is compared in lower case, and each of the
        // three matching strings gives the label LZ6. A device matching none of them leaves Text
        // as the base constructor left it.
        if (VelriNex.Konfig.UsbHidPort.getPortInstance().SpecifiedDevice != null)
        {
            if (VelriNex.Konfig.UsbHidPort.getPortInstance().SpecifiedDevice.ReturnProductString().ToLower()== "valdevik 7310")
            {
                Text = "LZ6";
            }
            if (VelriNex.Konfig.UsbHidPort.getPortInstance().SpecifiedDevice.ReturnProductString().ToLower() == "valdevik 7210" ||
                VelriNex.Konfig.UsbHidPort.getPortInstance().SpecifiedDevice.ReturnProductString().ToLower() == "valdevik 7110")
            {
                Text = "LZ6";
            }
        }
        else
        {
            Text = suggestedName;
        }
        adjustCulture(VelriNex.Gui.MainGui.GetLangManager(),VelriNex.Gui.MainGui.GetCurCulture());
    }
    public void adjustCulture(ResourceManager rm, CultureInfo culture){
        string test = rm.GetString("MainGui.TN_Module.s_BasisEigen", culture);
        if (test != null) {
            try{
                var first = tpl[0];
            }catch{//kann zu out of index exceptions kommen
            }
        }
        // Only children whose exact type is TN_Modul are updated; subclasses fail the GetType
        // comparison and are skipped.
        foreach (TreeNode tn in Nodes){
            if (tn.GetType() == typeof(TN_Modul)){
                ((TN_Modul)tn).adjustCulture(rm,culture);
            }
        }
        // A firmware node detached by SwitchExpertenModus is outside Nodes, so it is updated here
        // so that it shows the current language when attached again.
        if (detachedFirmwareNode != null){
            detachedFirmwareNode.adjustCulture(rm, culture);
        }
    }
    public ControlModulStatus GetControlModulStatus(){
        // Node 0 must be a TN_Modul, or the cast throws InvalidCastException.
        TN_Modul tnm = (TN_Modul)Nodes[0];
        return (ControlModulStatus)tnm.GetEigenschaften();
    }
    /// <summary>
    /// Turning the mode off stores the detached firmware node in detachedFirmwareNode so turning
    /// it on can attach it again. While the node is attached, on adds nothing.
    /// </summary>
    public void SwitchExpertenModus(Boolean on){
        if (on){
            if (detachedFirmwareNode != null){
                Nodes[0].Nodes.Add(detachedFirmwareNode);
                detachedFirmwareNode = null;
            }
        }else{
            // Count above 1 means node 0 has a second child, which is taken to be the firmware
            // node; the cast throws if it is anything else.
            if (Nodes[0].Nodes.Count > 1)
            {
                detachedFirmwareNode = (TN_FirmwareUpdate)Nodes[0].Nodes[1];
                Nodes[0].Nodes.Remove(detachedFirmwareNode);
            }
        }
    }
    public ControlModulSystemEigenschaften GetControlModulSystemEigenschaften() {
        // The system properties come from the first child of node 0.
        TN_SystemEigenschaften tnm = (TN_SystemEigenschaften)Nodes[0].Nodes[0];
        return (ControlModulSystemEigenschaften)tnm.GetSystemEigenschaften();
    }
    public DriveModulEigenschaften GetMotorlinieEigenschaften(int line) {
        // An index outside Nodes or a node that is not a TN_Modul lands in the catch, so the
        // caller gets null rather than an exception.
        try{
            TN_Modul tnm = (TN_Modul)Nodes[line];
            return (DriveModulEigenschaften)tnm.GetEigenschaften();
        }catch{
            return null;
        }
    }

    public void saveData2File(string filename){
        // GUI values are copied into thisKonf first, so the file holds what is shown rather than
        // the last loaded state.
        saveBetriebsParameterFromGui2Konfig();
        thisKonf.saveToFile(filename);
    }
    public void loadDataFromFile(string filename){
        // The file fills thisKonf in place, and only then is the GUI refreshed from it.
        thisKonf.loadFromFile(filename);
        loadBetriebsParameter2Gui();
    }
    public void saveBetriebsParameterFromGui2Konfig(){
        GetControlModulSystemEigenschaften().SaveBetriebsparameter(thisKonf);
        saveMotorlinienBetriebsparameter(thisKonf);
    }
    public void loadBetriebsParameter2Gui(){
        GetControlModulSystemEigenschaften().LoadBetriebsparameter(thisKonf);
        loadMotorlinienBetriebsparameter(thisKonf);
    }
    private void loadMotorlinienBetriebsparameter(EepromData cfg){
        // i runs from 1 to 6, one pass per motor line node; a null from GetMotorlinieEigenschaften
        // would throw at the call.
        for (int i=1;i<7;i++){
            GetMotorlinieEigenschaften(i).LoadBetriebsparameter(cfg);
        }
     }
    public void saveMotorlinienBetriebsparameter(EepromData cfg){
        for (int i = 1; i < 7; i++){
            GetMotorlinieEigenschaften(i).SaveBetriebsparameter(cfg);
        }
    }

  }
}

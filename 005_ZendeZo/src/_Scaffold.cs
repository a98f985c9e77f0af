// TEMPORARY scaffold so that 005 compiles while the real controls and forms are written on other
// branches. Each block is deleted by the helper who writes that class. Never lands on main.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ConfigLoader;

// SCAFFOLD UserControl_ModulePlace BEGIN
namespace ZendeZo
{
    public class UserControl_ModulePlace : UserControl
    {
        public class ModuleInfo : EventArgs { public ModuleLocation Fid; }
        public delegate void FxEditRequest(object sender, ModuleInfo e);
        public event FxEditRequest SelectFunction;
        public delegate void HelpReguest(string HelpWhat);
        public event HelpReguest helprequired;
        public static Dictionary<string, bool> _treeExpandState = new Dictionary<string, bool>();
        public static Dictionary<string, bool> _signalTableState = new Dictionary<string, bool>();
        public TreeView treeView_Places = new TreeView();
        public void Init_ModulePlace(bool b) { }
        public void ShowCurrentModules(bool b) { }
        public void ClearFoundObjects() { }
        public void ClearTextBoxSearch() { }
        public void UpdateBusConsumesData() { }
    }
}
// SCAFFOLD UserControl_ModulePlace END

// SCAFFOLD UserControl_SignalList BEGIN
namespace ZendeZo
{
    public class UserControl_SignalList : UserControl
    {
        public delegate void HelpReguest(string HelpWhat);
        public event HelpReguest helprequired;
        public TreeView SignalTree = new TreeView();
        public void Update_TreeSignals() { }
        public void RefreshCbos() { }
        public void ClearFoundObjects() { }
        public void ClearTextBoxSearch() { }
    }
}
// SCAFFOLD UserControl_SignalList END

// SCAFFOLD UC_Light BEGIN
namespace ZendeZo.UserControls
{
    public class UC_Light : UserControl
    {
        public delegate void HelpReguest(string HelpWhat);
        public event HelpReguest helprequired;
        public void FxToShow(ModuleLocation mplc) { }
        public string GetHtmlConfig(FunctionData ObjData) { return ""; }
        public string GetSubSignals_Html(FunctionData ObjData, int fxNo) { return ""; }
    }
}
// SCAFFOLD UC_Light END

// SCAFFOLD UC_Monostable BEGIN
namespace ZendeZo.UserControls
{
    public class UC_Monostable : UserControl
    {
        public delegate void HelpReguest(string HelpWhat);
        public event HelpReguest helprequired;
        public void FxToShow(ModuleLocation mplc) { }
        public string GetHtmlConfig(FunctionData ObjData) { return ""; }
        public string GetSubSignals_Html(FunctionData ObjData, int fxNo) { return ""; }
    }
}
// SCAFFOLD UC_Monostable END

// SCAFFOLD UC_Dimmer BEGIN
namespace ZendeZo.UserControls
{
    public class UC_Dimmer : UserControl
    {
        public delegate void HelpReguest(string HelpWhat);
        public event HelpReguest helprequired;
        public void FxToShow(ModuleLocation mplc) { }
        public string GetHtmlConfig(FunctionData ObjData) { return ""; }
        public string GetSubSignals_Html(FunctionData ObjData, int fxNo) { return ""; }
    }
}
// SCAFFOLD UC_Dimmer END

// SCAFFOLD UC_ConstLight BEGIN
namespace ZendeZo.UserControls
{
    public class UC_ConstLight : UserControl
    {
        public delegate void HelpReguest(string HelpWhat);
        public event HelpReguest helprequired;
        public void FxToShow(ModuleLocation mplc) { }
        public string GetHtmlConfig(FunctionData ObjData) { return ""; }
        public string GetSubSignals_Html(FunctionData ObjData, int fxNo) { return ""; }
    }
}
// SCAFFOLD UC_ConstLight END

// SCAFFOLD UC_Alarm BEGIN
namespace ZendeZo.UserControls
{
    public class UC_Alarm : UserControl
    {
        public delegate void HelpReguest(string HelpWhat);
        public event HelpReguest helprequired;
        public void FxToShow(ModuleLocation mplc) { }
        public string GetHtmlConfig(FunctionData ObjData) { return ""; }
        public string GetSubSignals_Html(FunctionData ObjData, int fxNo) { return ""; }
    }
}
// SCAFFOLD UC_Alarm END

// SCAFFOLD UC_TempReg BEGIN
namespace ZendeZo.UserControls
{
    public class UC_TempReg : UserControl
    {
        public delegate void HelpReguest(string HelpWhat);
        public event HelpReguest helprequired;
        public void FxToShow(ModuleLocation mplc) { }
        public string GetHtmlConfig(FunctionData ObjData) { return ""; }
        public string GetSubSignals_Html(FunctionData ObjData, int fxNo) { return ""; }
    }
}
// SCAFFOLD UC_TempReg END

// SCAFFOLD UC_EnergyMeter BEGIN
namespace ZendeZo.UserControls
{
    public class UC_EnergyMeter : UserControl
    {
        public delegate void HelpReguest(string HelpWhat);
        public event HelpReguest helprequired;
        public void FxToShow(ModuleLocation mplc) { }
        public string GetHtmlConfig(FunctionData ObjData) { return ""; }
        public string GetSubSignals_Html(FunctionData ObjData, int fxNo) { return ""; }
    }
}
// SCAFFOLD UC_EnergyMeter END

// SCAFFOLD UC_RollerBlind BEGIN
namespace ZendeZo.UserControls
{
    public class UC_RollerBlind : UserControl
    {
        public delegate void HelpReguest(string HelpWhat);
        public event HelpReguest helprequired;
        public void FxToShow(ModuleLocation mplc) { }
        public string GetHtmlConfig(FunctionData ObjData) { return ""; }
        public string GetSubSignals_Html(FunctionData ObjData, int fxNo) { return ""; }
    }
}
// SCAFFOLD UC_RollerBlind END

// SCAFFOLD Form_Help BEGIN
namespace ZendeZo
{
    public class Form_Help : Form
    {
        public enum HelpNumber { ViewModuleCodingHelp }
        public Form_Help(string file, string title, int waitMs) { }
        public Form_Help(int no, string title, string html) { }
        public Form_Help(HelpNumber no, string title, string html) { }
    }
}
// SCAFFOLD Form_Help END

// SCAFFOLD Form_ModuleSelector BEGIN
namespace ZendeZo
{
    public class Form_ModuleSelector : Form
    {
        public Form_ModuleSelector(bool b) { }
    }
}
// SCAFFOLD Form_ModuleSelector END

// SCAFFOLD AboutBox1 BEGIN
namespace ZendeZo
{
    public class AboutBox1 : Form
    {
    }
}
// SCAFFOLD AboutBox1 END

// SCAFFOLD LogSignalAddForm BEGIN
namespace ZendeZo.UserControls.LogControls
{
    public class LogSignalAddForm : Form
    {
        public class NewFxToAdd : EventArgs { public LogInformation SignalToAdd; }
        public delegate void SignalToAdd(object sender, NewFxToAdd e);
        public event SignalToAdd SelectedSignal;
        public LogSignalAddForm(List<LogInformation> dataToLog) { }
    }
}
// SCAFFOLD LogSignalAddForm END

// SCAFFOLD Pu_SMSnumber BEGIN
namespace ZendeZo.UserControls
{
    public class Pu_SMSnumber : Form
    {
        public string svar;
        public Pu_SMSnumber(string number, string[] captions, string invalidNumber) { }
    }
}
// SCAFFOLD Pu_SMSnumber END

// SCAFFOLD WebStyleEntry BEGIN
namespace ZendeZo.ProgramSettings
{
    public class WebStyleEntry : Form
    {
        public string newStyle;
        public WebStyleEntry(string styleCodes) { }
    }
}
// SCAFFOLD WebStyleEntry END

// SCAFFOLD ComSelect BEGIN
namespace ZendeZo
{
    public class ComSelect : Form
    {
        public static string controllerName;
        public static DialogResult showme(string title, string connect, string cancel, string refresh, string found, string ipLabel, string nameLabel) { return DialogResult.Cancel; }
    }
}
// SCAFFOLD ComSelect END

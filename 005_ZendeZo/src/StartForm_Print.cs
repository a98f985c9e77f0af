/*
 * Builds HTML reports of the loaded configuration for the start form and shows each report in a
 * Form_Help window. Every report body begins with CreateHtmlUserInfo. That block opens with the
 * project line, then the document head from GetHTMLheadder, then a date line and a table of user
 * details. Most reports walk the location names from SortLocations and, for each one, the modules
 * in myModules.UsedModules whose Room, Cabinet or SubCabinet equals that name. Rows are produced
 * by the AddTableCellData overloads, and the text of each report is assembled by plain string
 * concatenation. GetFreeIoToHtml leaves its totals in form-level fields that it resets on every
 * call.
 */
using ConfigLoader;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Forms;
using LanguageDataLoader;
using System.Media;

namespace ZendeZo
{
    public partial class StartForm : Form
    {
        /// <summary>
        /// Returns the shared report preamble used by most views. It shows the project name, the
        /// head markup for the given title, the current date and tool version, and a table of up to
        /// ten translated labels paired with the user information entries.
        /// </summary>
        public string CreateHtmlUserInfo(string header)
        {
            string sHtml = "";
            int i = 0;
            // Ten labels map by index onto the ten value slots below. Each label falls back to its
            // English default when the language data has no text for the key.
            string[] sLabels = new string[10];
            sLabels[0] = LanguageHolder.GetText("Label_name", "Name: ");
            sLabels[1] = LanguageHolder.GetText("s_PostAddress", "Address: ");
            sLabels[2] = LanguageHolder.GetText("label_postal", "Postal: "); 
            sLabels[3] = LanguageHolder.GetText("label_Country", "Country: ");
            sLabels[4] = LanguageHolder.GetText("label_city", "City: "); 
            sLabels[5] = LanguageHolder.GetText("label_Phone", "Phone: "); 
            sLabels[6] = LanguageHolder.GetText("label_email", "Email: "); 
            sLabels[7] = LanguageHolder.GetText("label_webpage", "Web Page: "); 
            sLabels[8] = LanguageHolder.GetText("label_ContactPerson", "Contact Person: ");
            sLabels[9] = LanguageHolder.GetText("lbl_OrderInfo", "Order Informations");


            // Slots stay null when the configuration holds fewer than ten entries, and a null
            // value concatenates as empty text. More than ten entries would run past the array and
            // throw IndexOutOfRangeException.
            string[] sValues = new string[10];
            // Entries are copied in collection order, so the position of each entry in
            // sUserInformation decides which label row it lands in.
            StringCollection sc = myGlobalConfig.sUserInformation;
            if (sc != null)
            {
                foreach (String s in sc)
                {
                    sValues[i++] = s;
                }
            }

            // The project line is written before the head markup returned by GetHTMLheadder, so it
            // appears ahead of the title and style block in the string.
            sHtml = "<b>"+LanguageHolder.GetText("s_Project", "Project") + " : </b>" + myGlobalConfig.ProjectName;
            sHtml += GetHTMLheadder(header);
            // DateTime.Now is formatted with the current culture's default date and time format.
            sHtml += "<p><b>" + LanguageHolder.GetText("s_Date", "Date") + " : </b>\r\n" + DateTime.Now + "&nbsp&nbsp"  + "<b>" + LanguageHolder.GetText("s_ToolVersion", "Configuration created in tool version") + " : </b>" + myGlobalConfig.Toolversion + "</p>\r\n";

            sHtml +=
                "<TABLE cellpadding=3 cellspacing=0 BORDER=1 frame=border>" +
                "<TR>" +
                "<TD><B>" + sLabels[0] + "</B></TD>" +
                "<TD colspan=3>" + sValues[0] + "</TD>" +
                "</TR>" +
                "<TR>" +
                "<TD><B>" + sLabels[1] + "</B></TD>" +
                "<TD colspan=3>" + sValues[1] + "</TD>" +
                "</TR>" +
                "<TR>" +
                "<TD width=100><B>" + sLabels[2] + "</B></TD>" +
                "<TD width=100>" + sValues[2] + "</TD>" +
                "<TD><B>" + sLabels[4] + "</B></TD>" +
                "<TD  width=100>" + sValues[3] + "</TD>" +
                "</TR>" +
                "<TR>" +
                "<TD><B>" + sLabels[3] + "</B></TD>" +
                "<TD  width=100>" + sValues[4] + "</TD>" +
                "<TD><B>" + sLabels[5] + "</B></TD>" +
                "<TD>" + sValues[5] + "</TD>" +
                "</TR>" +
                "<TR>" +
                "<TD><B>" + sLabels[6] + "</B></TD>" +
                "<TD colspan=3>" + sValues[6] + "</TD>" +
                "</TR>" +
                "<TR>" +
                "<TD><B>" + sLabels[7] + "</B></TD>" +
                "<TD colspan=3>" + sValues[7] + "</TD>" +
                "</TR>" +
                "<TR>" +
                "<TD><B>" + sLabels[8] + "</B></TD>" +
                "<TD colspan=3>" + sValues[8] + "</TD>" +
                "</TR>" +
                "<TR>" +
                "<TD><B>" + sLabels[9] + "</B></TD>" +
                "<TD colspan=3>" + sValues[9] + "</TD>" +
                "</TR>" +
                "</TABLE></br>";
            // A full-width rule closes the preamble, so each report's own table starts below it.
            sHtml += "<HR WIDTH=\"100%\" SIZE=\"1\">\r\n";
            return sHtml;
        }

        /// <summary>
        /// Shows the module list. It starts with fixed rows for the controller, the optional GSM
        /// modem and each extension bus module. After those come the placed modules, grouped by
        /// location name in the order SortLocations found them. No window opens when no module has
        /// any location.
        /// </summary>
        private void View_Modules()
        {
            List<string> LocationNames = SortLocations();
            string sHtml = CreateHtmlUserInfo(LanguageHolder.GetText("mView_Modules", "Module list"));
           
            if (LocationNames.Count > 0)
            {
                string cName = "";
                sHtml += "<table border=\"0\" cellspacing=\"5\" cellpadding=\"4\" style=\"font-style:normal;font-size:12;\">\r\n";
                // The fixed controller, modem and bus rows all use the first location name in
                // their place column.
                if (LocationNames.Count >= 0) { if (LocationNames[0] != null) cName = LocationNames[0]; }
                sHtml += AddTableCellData(cName, sControllerType, sController, "");
                if (myGlobalConfig.GSMmodem) sHtml += AddTableCellData(cName, sGsmModemType, sGsmModem, "");
                if (myGlobalConfig.NoBusModules > 0)
                {
                    // Bus modules are numbered from 1, so NoBusModules = 2 yields rows ending in "
                    // 1" and " 2".
                    for (int i = 0; i < myGlobalConfig.NoBusModules; i++) sHtml += AddTableCellData(cName, sBusModuleType, sZendeZoBusModule + " " + (1 + i).ToString(), "");
                }
                // A module is printed under every listed location that matches its Room, Cabinet
                // or SubCabinet. A module with Room "A" and Cabinet "B" therefore appears twice,
                // once under A and once under B.
                foreach (string sRoom in LocationNames)
                {
                    foreach (ModuleLocation MP in myModules.UsedModules)
               
                    {
                        // Only entries with a non-negative ModuleId are treated as hardware
                        // modules here.
                        if (MP.ModuleId >= 0)
                        {
                            if (MP.Room == sRoom || MP.Cabinet == sRoom || MP.SubCabinet == sRoom)
                            {
                                sHtml += ModuleInfo(MP);
                            }
                        }
                    }
                }
                sHtml += "</table></body></html>\r\n";

                // The first argument to Form_Help is 1 for every report in this file. Show(this)
                // opens the window without blocking and makes this form its owner.
                Form_Help F = new Form_Help(1, mView_Modules.Text, sHtml);
                F.Show(this);
            }
        }

        /// <summary>
        /// Counts placed modules by type number and shows the totals, including fixed rows for the
        /// controller, bus modules and GSM modem, through AddModuleCountOnPage.
        /// </summary>
        private void View_CountModules()
        {
            List<string> LocationNames = SortLocations();
            string sHtml = CreateHtmlUserInfo(LanguageHolder.GetText("lblComponentList", "Available modules"));
            sHtml += "<table border=\"1\" cellspacing=\"0\" cellpadding=\"4\" style=\"font-style:normal;font-size:14;\">\r\n";
            Dictionary<string, int> dicModuleCount = new Dictionary<string, int>();

            // The count is keyed by TypeNumber. Three modules of one type give one entry with
            // value 3, and dictionary order decides the row order.
            foreach (ModuleLocation MP in myModules.UsedModules)
            {
                if (MP.ModuleId >= 0)
                {
                    if (dicModuleCount.ContainsKey(MP.TypeNumber)) dicModuleCount[MP.TypeNumber]++;
                    else dicModuleCount.Add(MP.TypeNumber, 1);
                }
            }

            sHtml += AddModuleCountOnPage(dicModuleCount);
            sHtml += "</table></body></html>\r\n";
            Form_Help F = new Form_Help(1, mView_CountItem.Text, sHtml);
            F.Show(this);
        }

        /// <summary>
        /// Shows unused I/O. It first lists free channels per bus via GetFreeIoToHtml, then lists,
        /// for each located module, the I/O points of its product type that no configured signal
        /// refers to.
        /// </summary>
        private void View_UnusedIOs()
        {
            string sHtml = CreateHtmlUserInfo(LanguageHolder.GetText("mView_Unused", "Unused I/O"));
            List<string> LocationNames = SortLocations();
            sHtml += "<table border=\"0\" cellspacing=\"5\" cellpadding=\"4\" style=\"font-style:normal;font-size:12;\">\r\n";

            // GetFreeIoToHtml returns the passed text with its rows appended, so the result
            // replaces sHtml rather than being added to it.
            sHtml = GetFreeIoToHtml(sHtml);

            foreach (string sRoom in LocationNames)
            {
                foreach (ModuleLocation MP in myModules.UsedModules)
                {
                    // notEmpty and moduleInfo are reset per module. The module header is emitted
                    // only if at least one of its I/O points turned out unused.
                    bool notEmpty = false;
                    string moduleInfo = "";
                    if (MP.ModuleId >= 0)
                    {
                        if (MP.Room == sRoom || MP.Cabinet == sRoom || MP.SubCabinet == sRoom)
                        {
                            moduleInfo += ModuleInfo(MP);
                            ProductDataLoader.ModuleBasic modle = myProductData.getModuleInfo(MP.TypeNumber);
                            List<ConfigLoader.DuplineSignal> Signals = mySignals.Get_ModuleSignals(MP.ModuleId);
                            // An I/O point counts as used when any signal of the module has the
                            // same IOnumber. For example, with product I/O 1 to 4 and signals on 1
                            // and 3, rows are added for IO 2 and IO 4.
                            foreach (ProductDataLoader.ModuleSignals sIO in modle.ModuleIOs)
                            {
                                bool IoisUsed = false;
                                foreach (ConfigLoader.DuplineSignal sClass in Signals)
                                {
                                    if (sClass.ModuleData.IOnumber == sIO.IOnumber)
                                    {
                                        IoisUsed = true;
                                    }
                                }
                                if (!IoisUsed)
                                {
                                    string sIOnr = "IO " + sIO.IOnumber;
                                    // The nickname is looked up as a language key and falls back
                                    // to itself when untranslated.
                                    moduleInfo += AddTableCellData("", sIOnr, LanguageHolder.GetText(sIO.SignalNickName, sIO.SignalNickName), "");
                                    notEmpty = true;
                                }
                            }
                            
                            // The separator is part of moduleInfo, so it is dropped together with
                            // the module header when nothing was unused.
                            moduleInfo = moduleInfo + GetHTMLSeperators(4) + CrLf;
                        }
                    }
                    if (notEmpty) sHtml += moduleInfo;
                }
            }
            Form_Help F = new Form_Help(1, mView_UnUsed_IO.Text, sHtml);
            F.Show(this);
        }

        /// <summary>
        /// Lists signals that are ready for use yet neither consumed by a function nor
        /// output-controlled. They are grouped under their module, and modules are walked by
        /// location as in the other views.
        /// </summary>
        private void View_UnusedSignals()
        {
            string sHtml = CreateHtmlUserInfo(LanguageHolder.GetText("s_ViewUnUsedSignals", "Unused signals"));
            List<string> LocationNames = SortLocations();
            sHtml += "<table border=\"0\" cellspacing=\"5\" cellpadding=\"4\" style=\"font-style:normal;font-size:12;\">\r\n";

            foreach (string sRoom in LocationNames)
            {
                foreach (ModuleLocation MP in myModules.UsedModules)
                {
                    bool notEmpty = false;
                    string moduleInfo = "";
                    if (MP.ModuleId >= 0)
                    {
                        if (MP.Room == sRoom || MP.Cabinet == sRoom || MP.SubCabinet == sRoom)
                        {
                            moduleInfo += ModuleInfo(MP);
                            ProductDataLoader.ModuleBasic modle = myProductData.getModuleInfo(MP.TypeNumber);
                            List<ConfigLoader.DuplineSignal> Signals = mySignals.Get_ModuleSignals(MP.ModuleId);
                            foreach (ProductDataLoader.ModuleSignals sIO in modle.ModuleIOs)
                            {
                                foreach (ConfigLoader.DuplineSignal sClass in Signals)
                                {
                                    if (sClass.ModuleData.IOnumber == sIO.IOnumber)
                                    {
                                        // The value -1 in SignalUsedByFx and OutputControlled
                                        // marks no link. All three conditions must hold for the
                                        // signal to be listed.
                                        if (sClass.SignalReadyForUse && sClass.SignalUsedByFx == -1 && sClass.OutputControlled == -1)
                                        {
                                            notEmpty = true;
                                            // The bus channel text comes from FxDup converting
                                            // itself. The fourth column shows the translated
                                            // nickname of the product I/O.
                                            string sIOnr = "IO " + sClass.ModuleData.IOnumber + ": " + sClass.FxDup.ToBusChannel(sClass.FxDup);
                                            moduleInfo += AddTableCellData("", sIOnr, sClass.FxDup.SignalName, LanguageHolder.GetText(sIO.SignalNickName, sIO.SignalNickName));
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (notEmpty)
                    {
                        sHtml += moduleInfo;
                        // Unlike View_UnusedIOs, the separator is added here only after the
                        // module's rows have been kept.
                        sHtml = sHtml + GetHTMLSeperators(4) + CrLf;
                    }
                }
            }
            Form_Help F = new Form_Help(1, mView_UnUsed_Signals.Text, sHtml);
            F.Show(this);
        }

        /// <summary>
        /// Lists every configured signal that a function uses or that controls an output, followed
        /// by the names of all functions referring to it. It also lists the SMS setup and
        /// simulated-presence entries when those hold the signal. This view walks the signal table
        /// directly instead of going by location.
        /// </summary>
        private void View_SignalsWhereUsed()
        {
            string sHtml = CreateHtmlUserInfo(LanguageHolder.GetText("s_SignalsWhereUsed", "Signals used in functions"));
            List<string> LocationNames = SortLocations();
           
            sHtml += "<table border=\"0\" cellspacing=\"5\" cellpadding=\"4\" style=\"font-style:normal;font-size:12;\">\r\n";

            foreach (KeyValuePair<int, ConfigLoader.DuplineSignal> G in mySignals.SignalConfiguration)
            {
                ConfigLoader.DuplineSignal sClass = G.Value;
                bool notEmpty = false;
                string moduleInfo = "";
                // A signal qualifies when either link index is non-negative. It still produces
                // output only if at least one referring name is found.
                if (sClass.SignalUsedByFx >= 0 || sClass.OutputControlled >= 0)
                {
                    string sIOnr = "IO " + sClass.ModuleData.IOnumber + ": " + sClass.FxDup.ToBusChannel(sClass.FxDup);

                        // Names come from the function configuration. The two fixed labels are
                        // appended when the GSM settings or the record/playback data contain the
                        // signal.
                        List<string> FxNamesList = myFunctionConfig.GetFxNameUsing(sClass.FxDup);
                        if (myGsmSettings.HasSignal(sClass.FxDup)) FxNamesList.Add(s_SMSsetup);
                        if (myRecordPLayback.HasSignal(sClass.FxDup)) FxNamesList.Add(s_SimulatedHab);
                        // Despite its name, notFirstLine is true only until the first row is
                        // written. The first row carries the IO, channel and signal name, and
                        // later rows leave those columns empty and show only a further function
                        // name.
                        bool notFirstLine = true;
                        if (FxNamesList.Count > 0)
                        {
                            notEmpty = true;
                            
                            foreach (string S1 in FxNamesList)
                            {
                                if (notFirstLine)
                                {
                                    moduleInfo += AddTableCellData("", sIOnr, sClass.FxDup.SignalName, S1);
                                    notFirstLine = false;
                                }
                                else
                                {
                                    moduleInfo += AddTableCellData("", "", "", S1);
             
                                }
                                
                            }
                        }
                }
                if (notEmpty)
                {
                    sHtml += moduleInfo;
                    sHtml = sHtml + GetHTMLSeperators(4) + CrLf;
                }
            }
            Form_Help F = new Form_Help(1, mView_SignalsWhereUsed.Text, sHtml);
            F.Show(this);
        }


        /// <summary>
        /// Shows each function's configuration grouped by location. The first group is a
        /// pseudo-location "root" for functions with no Room and no Cabinet, labelled with their
        /// Building. Each function gets a name row followed by the HTML produced by the editor
        /// control for its type.
        /// </summary>
        private void View_FunctionSignals()
        {
            string sHtml = CreateHtmlUserInfo(LanguageHolder.GetText("s_FunctionSignals", "Function configuration and signals"));
            List<string> LocationNames = SortLocations();
            sHtml += "<table border=\"0\" cellspacing=\"5\" cellpadding=\"4\" style=\"font-style:normal;font-size:12;\">\r\n";
            // "root" is inserted at the front so that unplaced functions are listed before any
            // named location.
            LocationNames.Insert(0, "root");
            foreach (string sRoom in LocationNames)
            {
                foreach (ModuleLocation MP in myModules.UsedModules)
                {
                    string FirstInColumn = "";
                    // Only entries with a function id are functions here. A Building value of
                    // "hide" excludes the entry from this report.
                    if (MP.FunctionId >= 0 && MP.Building != "hide")
                    {
                        if ((sRoom=="root") &&  MP.Room == null && MP.Cabinet == null)
                        {
                            FirstInColumn = MP.Building;
                        }
                        // When a Room or Cabinet matches, the location name overrides the Building
                        // label. SubCabinet is not checked in this view, unlike the module views.
                        if (MP.Room == sRoom || MP.Cabinet == sRoom) 
                        {
                            FirstInColumn = sRoom;
                        }
                        if (FirstInColumn != "")
                        {
                            ConfigLoader.FunctionData Fx = myFunctionConfig.GetFunctionData(MP.FunctionId);
                            string FunctionName = Fx.FunctionName;
                            sHtml += AddTableCellData(FirstInColumn, FunctionName, "", "","");
                            // Several function types share one control: alarm, smoke and water use
                            // uc_Alarm, the four AnaLink variants use uc_AnaLink, and roller blind
                            // and window use uc_RollerBlind. A type with no case gets only its
                            // name row and separator.
                            switch (Fx.FxType)
                            {
                                case global::ConfigLoader.FunctionTypes.Fx_Watch:
                                    sHtml += uc_RealTime.GetHtmlConfig(Fx);
                                    break;
                                case global::ConfigLoader.FunctionTypes.Fx_CarHeating:
                                    sHtml += uc_CarHeating.GetHtmlConfig(Fx);
                                    break;
                                case global::ConfigLoader.FunctionTypes.Fx_Calendar:
                                    sHtml += uc_Calendar.GetHtmlConfig(Fx);
                                    break;
                                case global::ConfigLoader.FunctionTypes.Fx_Timer:
                                    sHtml += uc_Delay.GetHtmlConfig(Fx);
                                    break;
                                case global::ConfigLoader.FunctionTypes.Fx_Light:
                                    uc_LightFunction.GetHtmlConfig(Fx);
                                    sHtml += uc_LightFunction.GetHtmlConfig(Fx);
                                    break;

                                case global::ConfigLoader.FunctionTypes.Fx_Toggle:
                                    sHtml += uc_ToggleFunction.GetHtmlConfig(Fx);
                                    break;

                                case global::ConfigLoader.FunctionTypes.Fx_Monostable:
                                    sHtml += uc_MonostableFunction.GetHtmlConfig(Fx);
                                    break;

                                case global::ConfigLoader.FunctionTypes.Fx_Dimmer:
                                    sHtml += uc_Dimmer.GetHtmlConfig(Fx);
                                    break;
                                case global::ConfigLoader.FunctionTypes.Fx_ConstLight:
                                    sHtml += uC_ConstLight.GetHtmlConfig(Fx);
                                    break;
                                case global::ConfigLoader.FunctionTypes.Fx_Alarm:
                                case global::ConfigLoader.FunctionTypes.Fx_Smoke:
                                case global::ConfigLoader.FunctionTypes.Fx_Water:
                                    sHtml += uc_Alarm.GetHtmlConfig(Fx);
                                    break;
                                case global::ConfigLoader.FunctionTypes.Fx_MultiGate:
                                    sHtml += uc_MultiGate.GetHtmlConfig(Fx);
                                    break;
                                case global::ConfigLoader.FunctionTypes.Fx_ThermoStat:
                                    sHtml += uc_Thermostat.GetHtmlConfig(Fx);
                                    break;
                                case global::ConfigLoader.FunctionTypes.Fx_AnaLink:
                                case global::ConfigLoader.FunctionTypes.Fx_AnaLink_Lux:
                                case global::ConfigLoader.FunctionTypes.Fx_AnaLink_Wind:
                                case global::ConfigLoader.FunctionTypes.Fx_AnaLink_Humid:
                                    sHtml += uc_AnaLink.GetHtmlConfig(Fx);
                                    break;
                                case global::ConfigLoader.FunctionTypes.Fx_TempReg:
                                    sHtml += uc_TempReg.GetHtmlConfig(Fx);
                                    break;
                                case global::ConfigLoader.FunctionTypes.Fx_Rollerblind:
                                case global::ConfigLoader.FunctionTypes.Fx_Window:
                                    sHtml += uc_RollerBlind.GetHtmlConfig(Fx);
                                    break;
                                case global::ConfigLoader.FunctionTypes.Fx_Sequence:
                                    sHtml += uc_Sequence.GetHtmlConfig(Fx);
                                    break;
                            }
                            // A five-cell separator follows every function, matching the
                            // five-column name rows.
                            sHtml = sHtml + GetHTMLSeperators(5) + CrLf;
                        }
                    }
                }
            }
            // HtmlTableEnd closes the table, in place of the literal closing tags used by the
            // other views.
            sHtml += HtmlTableEnd;

            Form_Help F = new Form_Help(1, mView_FunctionCoding.Text, sHtml);
            F.Show(this);
        }



        /// <summary>
        /// Shows each function's sub-signals, using the same location walk and "root" grouping as
        /// View_FunctionSignals. Here the name row and separator are written inside each case, so a
        /// function type without a case adds nothing at all.
        /// </summary>
        private void View_FunctionSubSignals()
        {
            string sHtml = CreateHtmlUserInfo(LanguageHolder.GetText("S_FunctionInfo", "Function details"));
            List<string> LocationNames = SortLocations();
            sHtml += "<table border=\"0\" cellspacing=\"5\" cellpadding=\"4\" style=\"font-style:normal;font-size:12;\">\r\n";
            LocationNames.Insert(0, "root");
            foreach (string sRoom in LocationNames)
            {
                foreach (ModuleLocation MP in myModules.UsedModules)
                {
                    string FirstInColumn = "";
                    if (MP.FunctionId >= 0 && MP.Building != "hide")
                    {
                        if ((sRoom == "root") && MP.Room == null && MP.Cabinet == null)
                        {
                            FirstInColumn = MP.Building;
                        }
                        if (MP.Room == sRoom || MP.Cabinet == sRoom)
                        {
                            FirstInColumn = sRoom;
                        }

                        if (FirstInColumn != "")
                        {
                            ConfigLoader.FunctionData Fx = myFunctionConfig.GetFunctionData(MP.FunctionId);
                            string FunctionName = Fx.FunctionName;
                            // Alarm, smoke and water share uc_Alarm, and the four AnaLink variants
                            // share uc_AnaLink. Every handled case passes both the function data
                            // and its FunctionId.
                            switch (Fx.FxType)
                            {
                                case global::ConfigLoader.FunctionTypes.Fx_Alarm:
                                case global::ConfigLoader.FunctionTypes.Fx_Smoke:
                                case global::ConfigLoader.FunctionTypes.Fx_Water:
                                    sHtml += AddTableCellData(FirstInColumn, FunctionName, "", "","");
                                    sHtml += uc_Alarm.GetSubSignals_Html(Fx, Fx.FunctionId);
                                    sHtml = sHtml + GetHTMLSeperators(5) + CrLf;
                                    break;
                                case global::ConfigLoader.FunctionTypes.Fx_AnaLink:
                                case global::ConfigLoader.FunctionTypes.Fx_AnaLink_Lux:
                                case global::ConfigLoader.FunctionTypes.Fx_AnaLink_Wind:
                                case global::ConfigLoader.FunctionTypes.Fx_AnaLink_Humid:
                                    sHtml += AddTableCellData(FirstInColumn, FunctionName, "", "","");
                                    sHtml += uc_AnaLink.GetSubSignals_Html(Fx, Fx.FunctionId);
                                    sHtml = sHtml + GetHTMLSeperators(5) + CrLf;
                                    break;
                                case global::ConfigLoader.FunctionTypes.Fx_Calendar:
                                    sHtml += AddTableCellData(FirstInColumn, FunctionName, "", "","");
                                    sHtml += uc_Calendar.GetSubSignals_Html(Fx, Fx.FunctionId);
                                    sHtml = sHtml + GetHTMLSeperators(5) + CrLf;
                                    break;
                                case global::ConfigLoader.FunctionTypes.Fx_ConstLight:
                                    sHtml += AddTableCellData(FirstInColumn, FunctionName, "", "","");
                                    sHtml += uC_ConstLight.GetSubSignals_Html(Fx, Fx.FunctionId);
                                    sHtml = sHtml + GetHTMLSeperators(5) + CrLf;
                                    break;
                                case global::ConfigLoader.FunctionTypes.Fx_Dimmer:
                                    sHtml += AddTableCellData(FirstInColumn, FunctionName, "", "","");
                                    sHtml += uc_Dimmer.GetSubSignals_Html(Fx, Fx.FunctionId); 
                                    sHtml = sHtml + GetHTMLSeperators(5) + CrLf;
                                    break;
                                case global::ConfigLoader.FunctionTypes.Fx_Light:
                                    sHtml += AddTableCellData(FirstInColumn, FunctionName, "", "","");
                                    sHtml += uc_LightFunction.GetSubSignals_Html(Fx, Fx.FunctionId);
                                    sHtml = sHtml + GetHTMLSeperators(5) + CrLf;
                                    break;
                                case global::ConfigLoader.FunctionTypes.Fx_Toggle:
                                    sHtml += AddTableCellData(FirstInColumn, FunctionName, "", "","");
                                    sHtml += uc_ToggleFunction.GetSubSignals_Html(Fx, Fx.FunctionId);
                                    sHtml = sHtml + GetHTMLSeperators(5) + CrLf;
                                    break;
                                case global::ConfigLoader.FunctionTypes.Fx_Monostable:
                                    sHtml += AddTableCellData(FirstInColumn, FunctionName, "", "","");
                                    sHtml += uc_MonostableFunction.GetSubSignals_Html(Fx, Fx.FunctionId);
                                    sHtml = sHtml + GetHTMLSeperators(5) + CrLf;
                                    break;
                                case global::ConfigLoader.FunctionTypes.Fx_Rollerblind:
                                case global::ConfigLoader.FunctionTypes.Fx_Window:
                                    sHtml += AddTableCellData(FirstInColumn, FunctionName, "", "","");
                                    sHtml += uc_RollerBlind.GetSubSignals_Html(Fx, Fx.FunctionId);
                                    sHtml = sHtml + GetHTMLSeperators(5) + CrLf;
                                    break;
                                case global::ConfigLoader.FunctionTypes.Fx_Sequence:
                                    sHtml += AddTableCellData(FirstInColumn, FunctionName, "", "","");
                                    sHtml += uc_Sequence.GetSubSignals_Html(Fx, Fx.FunctionId);
                                    sHtml = sHtml + GetHTMLSeperators(5) + CrLf;
                                    break;
                                case global::ConfigLoader.FunctionTypes.Fx_TempReg:
                                    sHtml += AddTableCellData(FirstInColumn, FunctionName, "", "", "");
                                    sHtml += uc_TempReg.GetSubSignals_Html(Fx, Fx.FunctionId);
                                    sHtml = sHtml + GetHTMLSeperators(5) + CrLf;
                                    break;
                                case global::ConfigLoader.FunctionTypes.Fx_CarHeating:
                                    sHtml += AddTableCellData(FirstInColumn, FunctionName, "", "", "");
                                    sHtml += uc_CarHeating.GetSubSignals_Html(Fx, Fx.FunctionId);
                                    sHtml = sHtml + GetHTMLSeperators(5) + CrLf;
                                    break;
                                case global::ConfigLoader.FunctionTypes.Fx_ThermoStat:
                                    sHtml += AddTableCellData(FirstInColumn, FunctionName, "", "", "");
                                    sHtml += uc_Thermostat.GetSubSignals_Html(Fx, Fx.FunctionId);
                                    sHtml = sHtml + GetHTMLSeperators(5) + CrLf;
                                    break;
                                case global::ConfigLoader.FunctionTypes.Fx_Timer:
                                    sHtml += AddTableCellData(FirstInColumn, FunctionName, "", "", "");
                                    sHtml += uc_Delay.GetSubSignals_Html(Fx, Fx.FunctionId);
                                    sHtml = sHtml + GetHTMLSeperators(5) + CrLf;
                                    break;
                                case global::ConfigLoader.FunctionTypes.Fx_Watch:
                                    sHtml += AddTableCellData(FirstInColumn, FunctionName, "", "", "");
                                    sHtml += uc_RealTime.GetSubSignals_Html(Fx, Fx.FunctionId);
                                    sHtml = sHtml + GetHTMLSeperators(5) + CrLf;
                                    break;

                            }
                        }
                    }
                }
            }
            sHtml += HtmlTableEnd;

            Form_Help F = new Form_Help(1, mView_FunctionInfo.Text, sHtml);
            F.Show(this);
        }


        /// <summary>
        /// Opens the module selector modally with true as its only argument. Unlike the other
        /// views, it blocks until that window is closed.
        /// </summary>
        public void View_Component_List()
        {
            Form_ModuleSelector F = new Form_ModuleSelector(true);
            F.ShowDialog();
        }

        /// <summary>
        /// Shows the record/playback setup in two sections. The first lists the signals that start
        /// recording, located by module. The second lists the signals to be recorded, located by
        /// the function that owns them. Both header rows use the four-column overload, while data
        /// rows use the three-column one.
        /// </summary>
        private void View_RecordPlayBack()
        {
            List<string> LocationNames = SortLocations();
            // An empty header gives the document an empty title element.
            string _html = CreateHtmlUserInfo("");
            _html += "<table border=\"0\" cellspacing=\"5\" cellpadding=\"4\" style=\"font-style:normal;font-size:12;\">\r\n";

            // Each section, including its header row, is written only when its list has entries.
            if (myRecordPLayback.RecordStart.Count > 0)
            {
                _html += AddTableCellData(s_Place, s_StartSignals, s_BusModule, "");
                foreach (ConfigLoader.Fx_Signal fSignal in myRecordPLayback.RecordStart)
                {
                    if (fSignal.Fx_ID >= 0)
                    {
                        ModuleLocation MN = myModules.Get_ModulePlace(fSignal.ModulId);
                        // The place is built directly from Cabinet and Floor with no separator
                        // between them, then a space and Room, instead of coming from
                        // GetHTMLplace.
                        string sPlace = MN.Cabinet + MN.Floor + " " + MN.Room;
                        string SignalName = "";
                        string sBus = "";
                        // Signal_Origin 0 means a bus signal, which gets a bus column. Any other
                        // origin is shown with an "[Fx] " prefix and an empty bus cell.
                        if (fSignal.Signal_Origin == 0)
                        {
                            SignalName = fSignal.GetName(fSignal);
                            sBus = GetHTMLBus(MN.DuplineBusNo);
                        }
                        else
                        {
                            SignalName = "[Fx] " + fSignal.GetName(fSignal);
                            sBus = "";
                        }
                        _html += AddTableCellData(sPlace, SignalName, sBus);
                        // In the start section a separator follows every signal row. In the record
                        // section a single separator follows the whole table.
                        _html = _html + GetHTMLSeperators(3) + CrLf;
                    }
                }
            }

            if (myRecordPLayback.SignalToRecord.Count > 0)
            {
                _html += AddTableCellData(s_Place, s_Recordfx, s_BusModule, "");
                foreach (ConfigLoader.Fx_Signal fSignal in myRecordPLayback.SignalToRecord)
                {
                    if (fSignal.Fx_ID >= 0)
                    {
                        ModuleLocation MF = myModules.Get_FunctionPlace(fSignal.Fx_ID);
                        // Functions without a known place are skipped silently.
                        if (MF != null)
                        {
                            string sPlace = GetHTMLplace(MF);
                            string SignalName = fSignal.GetName(fSignal);;
                            string sBus = "";
                            if (fSignal.Signal_Origin == 0)
                            {
                                SignalName = fSignal.GetName(fSignal);
                                sBus = GetHTMLBus(MF.DuplineBusNo);
                            }
                            else
                            {
                                SignalName = "[Fx] " + fSignal.GetName(fSignal);
                                sBus = "";
                            }
                            _html += AddTableCellData(sPlace, SignalName, sBus);
                        }
                    }
                }
            }
            _html = _html + GetHTMLSeperators(3) + CrLf;
            _html += "</table></body></html>\r\n";
            Form_Help F = new Form_Help(1, mPrint_RecPb.Text, _html);
            F.Show(this);
        }

        /// <summary>
        /// Shows the SMS setup: the user info preamble followed by the HTML built by the SMS
        /// control.
        /// </summary>
        private void View_SmsSetup()
        {
            string _html = CreateHtmlUserInfo(LanguageHolder.GetText("s_SMSsetup", "SMS setup"));
            _html += uc_SMS.ViewSmsSetup();
            Form_Help F = new Form_Help(1, mPrint_SMSconfig.Text, _html);
            F.Show(this);
        }

        /// <summary>
        /// Shows the data log setup. It starts from the bare document head without the user info
        /// preamble, then appends the log control's HTML.
        /// </summary>
        private void View_LogSetup()
        {
            string _html = GetHTMLheadder(mPrint_DataLog.Text) + CrLf;
            _html += ucDataLog.GetHtmlConfig();
            Form_Help F = new Form_Help(1, mPrint_DataLog.Text, _html);
            F.Show(this);
        }


        #region Addtohtml

        /// <summary>
        /// Appends one row per bus with the counts of free input and output channels, plus a total
        /// row when extension buses exist. It returns the text unchanged when no project name is
        /// loaded.
        /// </summary>
        private string GetFreeIoToHtml(string sHtml)
        {
            if (myGlobalConfig.ProjectName != null)
            {
                int iBuses = myGlobalConfig.NoBusModules;
                // The totals are form-level fields, so they are reset on each call to avoid adding
                // to the previous report's numbers.
                iUnusedI = 0;
                iUnusedO = 0;
                sHtml += AddTableCellData(mView_UnUsed_IO.Text, "BUS", LanguageHolder.GetText("s_Input", "Input"), LanguageHolder.GetText("s_Output", "Output"));
                // Buses run from 0 to NoBusModules inclusive. With NoBusModules = 2 this gives
                // rows for buses 0, 1 and 2, and a total row.
                for (int i = 0; i < iBuses + 1; i++)
                {
                    string sBUS = GetHTMLBus(i);
                    // The second argument selects the channel direction: the query with 1 feeds
                    // the Input column and the query with 0 feeds the Output column.
                    // ListUnusedChannels and the string counts are also kept in form-level fields.
                    ListUnusedChannels = myBusIos.GetListFreeChannels(i, 1, -1, -1);
                    iUnusedI += ListUnusedChannels.Count;
                    sUnusedI = ListUnusedChannels.Count.ToString();
                    ListUnusedChannels = myBusIos.GetListFreeChannels(i, 0, -1, -1);
                    iUnusedO += ListUnusedChannels.Count;
                    sUnusedO = ListUnusedChannels.Count.ToString();
                    sHtml += AddTableCellData("", sBUS, sUnusedI, sUnusedO);
                }
                // With only bus 0 the single row already equals the total, so no total row is
                // written.
                if (iBuses != 0) sHtml += AddTableCellData("", "Total", iUnusedI.ToString(), iUnusedO.ToString());
                sHtml = sHtml + GetHTMLSeperators(4) + CrLf;
            }
            return sHtml;
        }

        /// <summary>
        /// Returns one table row describing a module: place, display name, translated type, and
        /// either the bus or, for modules whose product handler is "Touch", the panel's IP value
        /// from the touch configuration.
        /// </summary>
        private string ModuleInfo(ModuleLocation MP)
        {
            ProductDataLoader.ModuleBasic modle = myProductData.getModuleInfo(MP.TypeNumber);
            string moduleName = "";
            // With UseReferences on, the tag is always prefixed, so an empty tag yields a leading
            // space. With it off, the tag is used only when it is non-empty, otherwise the bare
            // type number is shown.
            if (myProgramUserSettings.UseReferences) moduleName = MP.ModuleTag + " " + MP.TypeNumber;
            else if (MP.ModuleTag != "") moduleName = MP.ModuleTag + " " + MP.TypeNumber;
            else moduleName = MP.TypeNumber;
            string place = GetHTMLplace(MP);
            string bus = GetHTMLBus(MP.DuplineBusNo);
            string type = LanguageHolder.GetText(MP.TypeNumber, MP.TypeNumber);
            string sHtml = "";
            if (modle.ModuleHandler == "Touch")
            {
                int Ip = myMainTouchConfig.GetPanelIp(MP.ModuleId);
                // The IP comes back as an int and is printed in decimal form with ToString.
                sHtml += AddTableCellData(place, moduleName, type, Ip.ToString());
            }
            else
            {
                sHtml += AddTableCellData(place, moduleName, type, bus);    
            }
            return sHtml;
        }

        /// <summary>
        /// Writes a five-column row with the second column bold. It is used for function name rows,
        /// which are followed by five-cell separators.
        /// </summary>
        private string AddTableCellData(string R1, string R2, string R3, string R4, string R5)
        {
            string _html = "";
            _html += "<tr valign=\"top\">\r\n";
            _html += "<td>" + R1 + "</td>";
            _html += "<td><b>" + R2 + "</b></td>";
            _html += "<td>" + R3 + "</td>";
            _html += "<td>" + R4 + "</td>";
            _html += "<td>" + R5 + "</td>";
            _html += "</tr>\r\n";
            return _html;
        }

        /// <summary>
        /// Writes a four-column row with the second column bold. Most module, I/O and signal
        /// reports use this width.
        /// </summary>
        private string AddTableCellData(string R1, string R2, string R3, string R4)
        {
            string _html = "";
            _html += "<tr valign=\"top\">\r\n";
            _html += "<td>" + R1 + "</td>";
            _html += "<td><b>" + R2 + "</b></td>";
            _html += "<td>" + R3 + "</td>";
            _html += "<td>" + R4 + "</td>";
            _html += "</tr>\r\n";
            return _html;
        }

        /// <summary>
        /// Returns the rows of the module count table: a header row, the fixed controller line with
        /// count 1, the extension bus modules if any, one line per counted type, the GSM module if
        /// configured, and a Sum row. For example, 2 bus modules, types counted 3 and 1, and a
        /// modem give a sum of 1 + 2 + 4 + 1 = 8.
        /// </summary>
        private string AddModuleCountOnPage(Dictionary<string, int> _dicModuleCount)
        {
            string _html = "";
            int total = 0;
            // Statistic
            _html += "<tr valign=\"top\">\r\n";
            _html += "<td><b>" + LanguageHolder.GetText("lblType", "Type") + "</b></td>";
            _html += "<td><b>" + LanguageHolder.GetText("lblModuleCode", "Module Code") + "</b></td>";
            _html += "<td><b>" + LanguageHolder.GetText("L_NumElement", "Number of element") + "</b></td>";
            _html += "</tr>\r\n";
            _html += "<td>" + LanguageHolder.GetText("sController", "Smart-House control unit") + "</td>";
            _html += "<td>" + "BH8-CTRLX-230" + "</td>";
            _html += "<td align=center>" + "1" + "</td>";
            _html += "</tr>\r\n";
            total += 1;
            if (myGlobalConfig.NoBusModules > 0)
            {
                _html += "<td>" + LanguageHolder.GetText("s_ExtBusModule", "Extension Bus Module") + "</td>";
                _html += "<td>" + "BH4-CTRLAB-230" + "</td>";
                _html += "<td align=center>" + myGlobalConfig.NoBusModules.ToString() + "</td>";
                _html += "</tr>\r\n";
                total += myGlobalConfig.NoBusModules;
            }

            foreach (KeyValuePair<string, int> kvp in _dicModuleCount)
            {
                total += kvp.Value;
                // The type column shows the translated text for the type number, and a single
                // space when no translation exists.
                _html += "<td>" + LanguageHolder.GetText(kvp.Key.ToString(), " ")+ "</td>";
                _html += "<td>" + kvp.Key.ToString() + "</td>";
                _html += "<td align=center>" + kvp.Value.ToString() + "</td>";
                _html += "</tr>\r\n";
            }

            if (myGlobalConfig.GSMmodem)
            {
                _html += "<td>" + LanguageHolder.GetText("lblGSMModule", "GSM Module") + "</td>";
                _html += "<td>" + "BH4-CTRLAG" + "</td>";
                _html += "<td align=center>" + "1" + "</td>";
                _html += "</tr>\r\n";
                total += 1;
            }

            _html += "<td><b>" + LanguageHolder.GetText("lblSum", "Sum") + "</b></td>";
            _html += "<td align=center><b>" + "-" + "</b></td>";
            _html += "<td align=center><b>" + total.ToString() + "</b></td>";
            _html += "</tr>\r\n";
            return _html;
        }

        /// <summary>
        /// Writes a three-column row in which, unlike the other overloads, the third column is
        /// bold. The record/playback view uses it for its bus column.
        /// </summary>
        private string AddTableCellData(string R1, string R2, string R3)
        {
            string _html = "";
            _html += "<tr valign=\"top\">\r\n";
            _html += "<td>" + R1 + "</td>";
            _html += "<td>" + R2 + "</td>";
            _html += "<td><b>" + R3 + "</b></td>";
            _html += "</tr>\r\n";
            return _html;
        }

        /// <summary>
        /// Collects every distinct non-null Room, Cabinet and SubCabinet name across the used
        /// modules, in first-seen order. For each module the Room is checked before the Cabinet and
        /// the SubCabinet. For example, modules (Room "Hall") and (Cabinet "C1", Room "Hall") give
        /// ["Hall", "C1"]. No sorting is applied.
        /// </summary>
        private List<string> SortLocations()
        {
            List<string> LocationNames = new List<string>();
            foreach (ModuleLocation MP in myModules.UsedModules)
            {
                if (MP.Room != null)
                {
                    // Contains keeps each name once, even when the same text is used both as a
                    // room and as a cabinet.
                    if (!LocationNames.Contains(MP.Room)) LocationNames.Add(MP.Room);
                }
                if (MP.Cabinet != null)
                {
                    if (!LocationNames.Contains(MP.Cabinet)) LocationNames.Add(MP.Cabinet);
                }
                if (MP.SubCabinet != null)
                {
                    if (!LocationNames.Contains(MP.SubCabinet)) LocationNames.Add(MP.SubCabinet);
                }
            }
            return LocationNames;
        }

        /// <summary>
        /// Returns the document head for a report: the HtmlHead prefix, a title, an inline body
        /// style, the current file name, an unsaved-changes notice when CurrentFileIsChanged is
        /// set, and a horizontal rule.
        /// </summary>
        private string GetHTMLheadder(string Info)
        {
            string sMark = "";
            // The notice is computed before building the head and is placed just after the file
            // line.
            if (CurrentFileIsChanged) sMark = "  <p><b>" + sUnSavedMark + "  ! </b></p>";
            string ContainerHtml = HtmlHead;

            ContainerHtml += "<title>" + Info + "</title>\r\n";
            // The CSS is wrapped in an HTML comment inside the style element. The file line is
            // written after the style block, so it becomes the first visible text of the header.
            ContainerHtml += "<STYLE TYPE=\"text/css\"> \r\n" +
                "                <!-- BODY   \r\n" +
                "                {   \r\n" +
                "                color:black;   \r\n" +
                "                background-color:white;   \r\n" +
                "                font-family:sans-serif;\r\n" +
                "                font-size:10pt;\r\n" +
                "                }\r\n" +
                "                \r\n" +
                "                -->\r\n" +
                "                </STYLE>\r\n" +
                "                <p>" + mFile.Text + " :" + myGlobalConfig.SCC_file + "</p>" + sMark + CrLf;
            ContainerHtml += "<HR WIDTH=\"100%\" SIZE=\"1\">\r\n";
            return ContainerHtml;
        }
        #endregion

    }
}

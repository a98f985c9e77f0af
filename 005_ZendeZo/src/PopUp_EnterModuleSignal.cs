/*
 * A modal WinForms dialog with two modes, each chosen by its constructor: naming a room or
 * location for a module, or entering a signal name together with either a bus channel or a
 * long-press time. Each constructor attaches its own OK and Enter handlers, so an instance only
 * ever runs one of the two validation paths. The location path checks for duplicate names through
 * ModuleConfig. The signal path edits a clone of the given DuplineSignal and fills the second
 * combo from BusIoHandler channel lists, a configured sync channel, or a preferred channel for the
 * module type. Callers check Cancled first, then read PlaceName or reply.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ConfigLoader;

namespace ZendeZo
{
  public class PopUp_EnterModuleSignal:System.Windows.Forms.Form      
  {
    /// <summary>
    /// True unless the dialog closed after its input was accepted. Cancel, Escape and the window's
    /// close box all leave it true.
    /// </summary>
    public bool Cancled{
      get { return CancelPressed;  }
    }

    /// <summary>
    /// Only closes the form. CancelPressed stays true, so Cancled reports a cancel.
    /// </summary>
    private void button_cancel_Click( object sender, EventArgs e )
    {
      Close();
    }

    #region Member Variables
    private GlobalConfiguration myGlobalConfig = GlobalConfiguration.GetInstance();
    private ProgramUserSettings myInf = StartForm.myProgramUserSettings;
    private SignalConfig mySignals = SignalConfig.GetInstance();
    private ModuleConfig myModules = ModuleConfig.GetInstance();
    private BusIoHandler myBusIos = BusIoHandler.GetInstance();

    /// <summary>
    /// Starts true, so every close path counts as a cancel by default. It is set false only right
    /// before Close, after the input has been accepted.
    /// </summary>
    private bool CancelPressed = true;
    /// <summary>
    /// Both constructors replace this with the caller's array. Indexes used: 0 title, 1 info text,
    /// 2 default signal name or location-conflict text, 3 room-conflict text or long-press label, 4
    /// channel label, 5 text when no channel is available, 6 text when no sync channel is
    /// configured.
    /// </summary>
    private string[] FormCaptions = new string[10];

    public enum EditActions { Nothing, AddPrimarySignal, AddLongPressSignal, EditPrimarySignal, EditSignalWithLongPress, EditLongPressSignal,
      EditLongPressSignalUsed
    };

    private EditActions ToDo;
  
    private List<Fx_Signal> ListFreeChannels    = new List<Fx_Signal>();
    /// <summary>
    /// Existing signals that match the edited one. It is filled only for AddPrimarySignal and is
    /// searched by FindOriginal.
    /// </summary>
    private List<Fx_Signal> ListAlternateSignals = new List<Fx_Signal>();
    /// <summary>
    /// Channel texts from BusIoHandler for the current bus and direction. SetComboChannels puts the
    /// signal's own channel at the front.
    /// </summary>
    private List<string> ListUnusedChannels;

    /// <summary>
    /// A clone of the caller's signal, so a cancelled dialog leaves the original untouched. In
    /// location mode it is never assigned.
    /// </summary>
    private DuplineSignal m_DuplineSignalToEdit;
    private Locations LocToEdit;
    private ModuleLocation ModuleLoc;
    private int CurrentBus;
    private int IoDir;

    /// <summary>
    /// When the text still equals this, AcceptedName skips the duplicate check, so keeping the
    /// current name is always allowed.
    /// </summary>
    private string LocationOnEntry = "";
    #endregion Member Variables

    /// <summary>
    /// The edited clone. It is meaningful only when Cancled is false.
    /// </summary>
    public DuplineSignal reply
    {
      get { return m_DuplineSignalToEdit; }
    }

    #region Locations

    /// <summary>
    /// Location mode. The name combo offers the user's rooms or locations from the program
    /// settings, depending on Action. Other Locations values leave the list empty. The channel
    /// combo and its label are hidden until a conflict must be shown.
    /// </summary>
    public PopUp_EnterModuleSignal(Locations Action, string[] captions, string LocationName, ModuleLocation location )
    {
      InitializeComponent();
      LocToEdit = Action;
      ModuleLoc = location;
      FormCaptions = captions;
      LocationOnEntry = LocationName;

      button_ok.Click += new System.EventHandler(this.Ok_AddLocation);
      cbo_UserEntry.KeyDown += new KeyEventHandler(cbo_AddLocation_KeyDown);
      
      cbo_ChannelOrTime.Visible = false;
      L_ChannelOrTime.Visible = false;

      this.Text = captions[0];
      L_Info.Text = captions[1];
      
      cbo_UserEntry.Items.Clear();
      switch (Action)
      { case Locations.Room:
          if (myInf.USER_Rooms != null)
          { foreach (string s in myInf.USER_Rooms)
             cbo_UserEntry.Items.Add(s);
          }
          break;

        case Locations.Lokation:
          if (myInf.USER_Locations != null)
          {
            foreach (string s in myInf.USER_Locations)
              cbo_UserEntry.Items.Add(s);
          }
          break;
      }
      cbo_UserEntry.Text = LocationName;

      cbo_UserEntry.Select();
    }

    public string PlaceName
    { get { return cbo_UserEntry.Text.Trim(); } }

    /// <summary>
    /// Closes as accepted only when AcceptedName passes. Otherwise the dialog stays open with the
    /// red warning.
    /// </summary>
    private void Ok_AddLocation(object sender, EventArgs e)
    {
      if (AcceptedName())
      { CancelPressed = false;
        Close();
      }
    }

    private void cbo_AddLocation_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode == System.Windows.Forms.Keys.Return && AcceptedName())
      {
        CancelPressed = false;
        Close();
      }
      if (e.KeyCode == System.Windows.Forms.Keys.Escape)
      { Close(); }
    }

    /// <summary>
    /// The label text is chosen first (captions[3] for rooms, captions[2] otherwise), but it is
    /// shown only on a conflict. The unchanged-name test compares the untrimmed text, while
    /// Test_PlaceExists gets the trimmed text plus the name on entry.
    /// </summary>
    private bool AcceptedName()
    {
      L_ChannelOrTime.Text = FormCaptions[2];
      if (LocToEdit == Locations.Room)
      { L_ChannelOrTime.Text = FormCaptions[3]; }

      if (LocToEdit != Locations.Nothing && LocationOnEntry != cbo_UserEntry.Text)
      {
        if (myModules.Test_PlaceExists(ModuleLoc, LocToEdit, cbo_UserEntry.Text.Trim(), LocationOnEntry))
        {
          L_ChannelOrTime.ForeColor = System.Drawing.Color.Red;
          L_ChannelOrTime.Visible = true;
          return false;
        }
        return true;
      }
      return true;
    }
    #endregion Locations

    #region Signalname and channel
    /// <summary>
    /// Signal mode. Long-press actions turn the second combo into a fixed list of times. The
    /// primary actions offer a channel list that also accepts typed text. EditSignalWithLongPress
    /// shows the channel but locks it. DLS and LSY signals get their sync channel instead of a
    /// list.
    /// </summary>
    public PopUp_EnterModuleSignal(EditActions Action, string[] captions, DuplineSignal OrgToEdit, string TypeNumber)
    {
      InitializeComponent();
      FormCaptions = captions;
      this.Text = captions[0];
      L_Info.Text = captions[1];
      ToDo = Action;
      // The clone is edited directly here, for example by assigning a preferred channel below.
      m_DuplineSignalToEdit = OrgToEdit.Clone();
      
      cbo_ChannelOrTime.Visible = true;
      L_ChannelOrTime.Text = captions[4];
      L_ChannelOrTime.Visible = true;
      cbo_UserEntry.Items.Clear();
      cbo_ChannelOrTime.Enabled = true;
      switch (ToDo)
      {
        case EditActions.AddLongPressSignal:
          cbo_ChannelOrTime.DropDownStyle = ComboBoxStyle.DropDownList;
          L_ChannelOrTime.Text = captions[3];
          SetComboTime();
          cbo_UserEntry.Text = OrgToEdit.FxDup.SignalName;
          cbo_ChannelOrTime.Enabled = true;
          break;

        case EditActions.EditLongPressSignalUsed:
          cbo_ChannelOrTime.DropDownStyle = ComboBoxStyle.DropDownList;
          L_ChannelOrTime.Text = captions[3];
          SetComboTime();
          cbo_UserEntry.Text = OrgToEdit.FxDup.SignalName;
          // A long-press signal already in use keeps its time; only its name can change.
          cbo_ChannelOrTime.Enabled = false;
          break;

        case EditActions.EditLongPressSignal:
          cbo_ChannelOrTime.DropDownStyle = ComboBoxStyle.DropDownList;
          L_ChannelOrTime.Text = captions[3];
          SetComboTime();
          cbo_UserEntry.Text = OrgToEdit.FxDup.SignalName;
          cbo_ChannelOrTime.Enabled = true;
          break;
          
        case EditActions.EditSignalWithLongPress:
          cbo_UserEntry.Text = OrgToEdit.FxDup.SignalName;
          // For DLS and LSY signals, CheckForDataLinkAndLightSynch sets the channel itself and
          // returns true, which skips the normal channel list.
          if (!CheckForDataLinkAndLightSynch())
          { CurrentBus = m_DuplineSignalToEdit.FxDup.BusNumber;
            IoDir = m_DuplineSignalToEdit.ModuleData.IoDirection;
            // With automatic addressing only free channels are listed; otherwise every channel of
            // the bus in this direction is listed. The -1 pair takes the place of the preferred
            // group and channel that the AddPrimarySignal branch passes in.
            if (myGlobalConfig.AutoAdressing)
            { ListUnusedChannels = myBusIos.GetListFreeChannels(CurrentBus, IoDir,-1,-1); }
            else
            { ListUnusedChannels = myBusIos.GetListAllChannels(CurrentBus, IoDir); }
            SetComboChannels(captions[5]);
            cbo_ChannelOrTime.Enabled = false;
          }
          break;

        case EditActions.EditPrimarySignal:
          cbo_ChannelOrTime.DropDownStyle = ComboBoxStyle.DropDown;
          cbo_UserEntry.Text = OrgToEdit.FxDup.SignalName;
          if (!CheckForDataLinkAndLightSynch())
          { CurrentBus = m_DuplineSignalToEdit.FxDup.BusNumber;
            IoDir = m_DuplineSignalToEdit.ModuleData.IoDirection;
            if (myGlobalConfig.AutoAdressing)
            { ListUnusedChannels = myBusIos.GetListFreeChannels(CurrentBus, IoDir, -1,-1); }
            else
            { ListUnusedChannels = myBusIos.GetListAllChannels(CurrentBus, IoDir); }
            SetComboChannels(captions[5]);
            // For this keypad type the channel combo is filled but locked.
            if (TypeNumber == "BACC-KEYPAD-DC")
              cbo_ChannelOrTime.Enabled = false;
          }
          break;

        case EditActions.AddPrimarySignal:
          cbo_ChannelOrTime.DropDownStyle = ComboBoxStyle.DropDown;
          // Existing signal names are added as suggestions before the default name from
          // captions[2] is put in the text.
          setComboWithExistingSignals();
          cbo_UserEntry.Text = captions[2];
          if (!CheckForDataLinkAndLightSynch())
          { CurrentBus = m_DuplineSignalToEdit.FxDup.BusNumber;
            IoDir = m_DuplineSignalToEdit.ModuleData.IoDirection;

            int pIONum = m_DuplineSignalToEdit.ModuleData.IOnumber;

            int pGroup = -1;
            int pChannel = -1;

            // Known module types get a preferred group and channel. If that channel is already
            // taken, the normal list is built and the preferred pair is passed to
            // GetListFreeChannels.
            if (CheckForPreProgrammedModules(pIONum, IoDir, TypeNumber, out pGroup, out pChannel))
            {
              if (myBusIos.IsChannelTaken(CurrentBus, IoDir, pGroup, pChannel))
              {
                if (myGlobalConfig.AutoAdressing)
                { ListUnusedChannels = myBusIos.GetListFreeChannels(CurrentBus, IoDir, pGroup, pChannel); }
                else
                { ListUnusedChannels = myBusIos.GetListAllChannels(CurrentBus, IoDir); }
                SetComboChannels(captions[5]);
              }
              else
              {
                // The preferred channel is free, so it is assigned directly. Its text is put in
                // the combo, which may leave SelectedIndex at -1; getChannelFromCombo then accepts
                // the text only if it matches an item.
                m_DuplineSignalToEdit.FxDup.ChannelGroup = pGroup;
                m_DuplineSignalToEdit.FxDup.Channel = pChannel;
                ListUnusedChannels = myBusIos.GetListFreeChannels(CurrentBus, IoDir,-1,-1);
                cbo_ChannelOrTime.Items.Clear();
                foreach (string sK in ListUnusedChannels)
                { cbo_ChannelOrTime.Items.Add(sK); }
                cbo_ChannelOrTime.Text = myBusIos.getChannelText(m_DuplineSignalToEdit.FxDup); 
                cbo_ChannelOrTime.SelectedText = cbo_ChannelOrTime.Text;
                
                cbo_ChannelOrTime.Enabled = true;
              }              
            }
            else
            {
              if (myGlobalConfig.AutoAdressing)
              { ListUnusedChannels = myBusIos.GetListFreeChannels(CurrentBus, IoDir,-1,-1); }
              else
              { ListUnusedChannels = myBusIos.GetListAllChannels(CurrentBus, IoDir); }
              SetComboChannels(captions[5]);
            }
          }
          break;
      }

      cbo_UserEntry.Select();

      //--------------------connect events
      cbo_UserEntry.KeyDown += new KeyEventHandler(cbo_UserEntry_KeyDown);
      // These handlers are attached only after setup, so the text and item changes made above do
      // not run them.
      cbo_UserEntry.SelectedIndexChanged += new EventHandler(cbo_UserEntry_SelectedIndexChanged);
      cbo_ChannelOrTime.KeyDown += new KeyEventHandler(cbo_ChannelOrTime_KeyDown);
      button_ok.Click += new EventHandler(button_ok_Click);
    }

    /// <summary>
    /// Empty and null names are dropped and the rest are sorted alphabetically. Duplicate names are
    /// kept.
    /// </summary>
    private void setComboWithExistingSignals()
    {
      
      ListAlternateSignals = mySignals.Search_DuplineSignals(m_DuplineSignalToEdit);
      if (ListAlternateSignals.Count > 0)
      {
        List<string> listSignals = new List<string>();
        foreach (Fx_Signal f in ListAlternateSignals)
          {
            if (f.SignalName != null && f.SignalName != "")
            { listSignals.Add(f.SignalName); }
          }
        String[] SignalString = new String[listSignals.Count];
        listSignals.CopyTo(SignalString);
        Array.Sort(SignalString);
        cbo_UserEntry.Items.AddRange(SignalString);
      }
    }

    /// <summary>
    /// Looks up the preferred channel by type number and direction (0 or 1); any other direction
    /// returns false. For example, BACC-KEYPAD-DC with IoDir 0 and IoNum 4 gives group 1, channel
    /// 5. The keypad returns true even when IoNum matches none of its cases, leaving the channel at
    /// -1.
    /// </summary>
    private bool CheckForPreProgrammedModules(int IoNum, int IoDir, string TypeNumber, out int PreferredGroup, out int PreferredChannel)
    {
      PreferredGroup = -1;
      PreferredChannel = -1;

      if (IoDir == 0)
      {
        if (TypeNumber == "BEL-PIR90")
        { PreferredGroup = 13; PreferredChannel = 5; return true; }
        
        if (TypeNumber == "BDA-RE13A")
        { PreferredGroup = 13; PreferredChannel = 7; return true; }

        if (TypeNumber == "BACC-KEYPAD-DC")
        { PreferredGroup = 1; 
          if(IoNum == 3)
          { PreferredChannel = 4; }
          else if(IoNum == 4)
          { PreferredChannel = 5; } 
          else if(IoNum == 5)
          { PreferredChannel = 6; } 
          return true; }

        if (TypeNumber == "BDH-WRE13A-230")
        { PreferredGroup = 13; PreferredChannel = 7; return true; }
      }
      else if (IoDir == 1)
      {
        if (TypeNumber == "BSG-SMO" || TypeNumber == "BSG-SMOA")
        { PreferredGroup = 13; PreferredChannel = 0; return true; }

        if (TypeNumber == "BSI-TEMANA")
        { PreferredGroup = 1; PreferredChannel = 6; return true; }

        if (TypeNumber == "BSF-WAT")
        { PreferredGroup = 13; PreferredChannel = 2; return true; }

        if (TypeNumber == "BSH-LUX-A" || TypeNumber == "BSH-LUX-B" || TypeNumber == "G43111120")
        { PreferredGroup = 1; PreferredChannel = 5; return true; }

        if (TypeNumber == "BEL-PIR90")
        { PreferredGroup = 13; PreferredChannel = 5; return true; }

        if (TypeNumber == "BSN-ANE")
        { PreferredGroup = 1; PreferredChannel = 4; return true; }

        if (TypeNumber == "BACC-KEYPAD-DC")
        { PreferredGroup = 1;
          if (IoNum == 1)
          { PreferredChannel = 2; }
          if (IoNum == 2)
          { PreferredChannel = 3; }
          return true;
        }  
      }

      return false;
    }

    /// <summary>
    /// Both signal kinds return true whether or not a sync channel exists. The configured value
    /// packs the group in bits 3 to 6 and the channel in bits 0 to 2. For example, 45 gives group
    /// (45 &amp; 0x78) &gt;&gt; 3 = 5 and channel 45 &amp; 7 = 5.
    /// </summary>
    private bool CheckForDataLinkAndLightSynch()
    {
      if (m_DuplineSignalToEdit.ModuleData.SignalArt == "DLS")
      {
        CurrentBus = m_DuplineSignalToEdit.FxDup.BusNumber;

        int DLchannel = myGlobalConfig.GetDataLinkSynch(CurrentBus);
        if (DLchannel >= 0)
        {
          m_DuplineSignalToEdit.FxDup.ChannelGroup = ((DLchannel & 0x78) >> 3);
          m_DuplineSignalToEdit.FxDup.Channel = (DLchannel & 0x07);

          cbo_ChannelOrTime.Text = myBusIos.getChannelText(m_DuplineSignalToEdit.FxDup);
          // The fixed channel is put in the list and the combo is locked, so the user cannot pick
          // another.
          cbo_ChannelOrTime.Items.Insert(0, cbo_ChannelOrTime.Text);
          cbo_ChannelOrTime.Enabled = false;
        }
        else
        {
          // A negative value means no sync channel is configured for this bus. The combo is hidden
          // and OK is disabled, so only a cancel can close the dialog.
          cbo_ChannelOrTime.Visible = false;
          L_ChannelOrTime.Text = FormCaptions[6];
          button_ok.Enabled = false;
        }
        return true; 
      }

      if (m_DuplineSignalToEdit.ModuleData.SignalArt == "LSY")
      {
        CurrentBus = m_DuplineSignalToEdit.FxDup.BusNumber;

        int channel = myGlobalConfig.GetLightSynch(CurrentBus);
        if (channel >= 0)
        {
          m_DuplineSignalToEdit.FxDup.ChannelGroup = ((channel & 0x78) >> 3);
          m_DuplineSignalToEdit.FxDup.Channel = (channel & 0x07);

          cbo_ChannelOrTime.Text = myBusIos.getChannelText(m_DuplineSignalToEdit.FxDup);
          cbo_ChannelOrTime.Items.Insert(0, cbo_ChannelOrTime.Text);
          cbo_ChannelOrTime.Enabled = false;
        }
        else
        {
          cbo_ChannelOrTime.Visible = false;
          L_ChannelOrTime.Text = FormCaptions[6];
          button_ok.Enabled = false;
        }
        return true;
      }

      return false;
    }

    
    private void button_ok_Click(object sender, EventArgs e)
    {
      if (EvaluateSignal())
      { CancelPressed = false;
        Close();
      }
    }

    /// <summary>
    /// With manual addressing, Enter first moves focus to a usable channel combo so a channel can
    /// be chosen. If that combo is hidden or locked, or addressing is automatic, Enter validates
    /// and closes. Escape closes as a cancel.
    /// </summary>
    private void cbo_UserEntry_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode == System.Windows.Forms.Keys.Return)
      {
        if (myGlobalConfig.AutoAdressing == false)
        { if (cbo_ChannelOrTime.Visible && cbo_ChannelOrTime.Enabled)
          { cbo_ChannelOrTime.Select(); }
          else if(EvaluateSignal())  {
            CancelPressed = false;
            Close();
          }
        }
        else if (EvaluateSignal())
        { CancelPressed = false;
          Close();
        }
      }
      if (e.KeyCode == System.Windows.Forms.Keys.Escape)
      { Close(); }
    }

    private void cbo_ChannelOrTime_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode == System.Windows.Forms.Keys.Return && EvaluateSignal())
      { CancelPressed = false;
        Close();
      }
      if (e.KeyCode == System.Windows.Forms.Keys.Escape)
      { Close(); }
    }

    /// <summary>
    /// A blank or whitespace-only name is cleared and rejected. Long-press actions store the name
    /// and the time, EditSignalWithLongPress stores only the name, and the primary actions also
    /// need a valid channel.
    /// </summary>
    private bool EvaluateSignal()
    {
      if (cbo_UserEntry.Text.Trim() == "")
      { cbo_UserEntry.Text = ""; 
        return false; 
      }
      switch (ToDo)
      { case EditActions.AddLongPressSignal:
        case EditActions.EditLongPressSignal:
        case EditActions.EditLongPressSignalUsed:
          m_DuplineSignalToEdit.FxDup.SignalName = (cbo_UserEntry.Text);
          // SetComboTime always leaves an item selected, so index 0 maps to time 1 and the result
          // stays within 1 to 10.
          m_DuplineSignalToEdit.FxDup.LongPressTime = cbo_ChannelOrTime.SelectedIndex + 1;
          return true;

        case EditActions.EditSignalWithLongPress:
          m_DuplineSignalToEdit.FxDup.SignalName = (cbo_UserEntry.Text);
          return true;

        case EditActions.AddPrimarySignal:
          m_DuplineSignalToEdit.FxDup.SignalName = (cbo_UserEntry.Text);
          return getChannelFromCombo();

        case EditActions.EditPrimarySignal:
          m_DuplineSignalToEdit.FxDup.SignalName = (cbo_UserEntry.Text);
          return getChannelFromCombo();

        default:
          return false;
      }
    }

    /// <summary>
    /// The direction is copied from the module data first. An item selected in the list is always
    /// accepted. Typed text is uppercased and trimmed, then accepted only if it exactly matches an
    /// item; otherwise false keeps the dialog open. The parsed signal is then passed by ref to
    /// CheckModuleIdUsed.
    /// </summary>
    private bool getChannelFromCombo()
    {
      int channel = -1;
      int group = -1;
      m_DuplineSignalToEdit.FxDup.Direction = m_DuplineSignalToEdit.ModuleData.IoDirection;
      string chanText = cbo_ChannelOrTime.Text.Trim().ToUpper();

      if (cbo_ChannelOrTime.SelectedIndex >= 0)
      { 
        myBusIos.ToChannelGroup(chanText, ref group, ref channel);
        m_DuplineSignalToEdit.FxDup.ChannelGroup = group;
        m_DuplineSignalToEdit.FxDup.Channel = channel;
        mySignals.CheckModuleIdUsed(ref m_DuplineSignalToEdit);
        return true;
      }
      else
      { if (cbo_ChannelOrTime.Items.Contains(chanText))
        { myBusIos.ToChannelGroup(chanText, ref group, ref channel);
          m_DuplineSignalToEdit.FxDup.ChannelGroup = group;
          m_DuplineSignalToEdit.FxDup.Channel = channel;
          mySignals.CheckModuleIdUsed(ref m_DuplineSignalToEdit);
          return true;
        }
        return false;
      }
    }

    /// <summary>
    /// Choosing an existing signal's name copies that signal's channel into the clone and locks the
    /// channel combo, so the new entry uses the same channel.
    /// </summary>
    private void cbo_UserEntry_SelectedIndexChanged(object sender, EventArgs e)
    {
      Fx_Signal Sig = FindOriginal(cbo_UserEntry.Text);
      if (Sig != null)
      {
        m_DuplineSignalToEdit.FxDup.ChannelGroup = (Sig.ChannelGroup);
        m_DuplineSignalToEdit.FxDup.Channel = (Sig.Channel);
        m_DuplineSignalToEdit.FxDup.Direction = m_DuplineSignalToEdit.ModuleData.IoDirection;
        cbo_ChannelOrTime.Text = myBusIos.getChannelText(m_DuplineSignalToEdit.FxDup);
        cbo_ChannelOrTime.Enabled = false;
      }
    }

    /// <summary>
    /// Blocks '&lt;' and '&gt;' from being typed into the name.
    /// </summary>
    private void cbo_UserEntry_KeyPress(object sender, KeyPressEventArgs e)
    {
      if ((e.KeyChar == '<') || (e.KeyChar == '>'))
        e.Handled = true; 
    }

    /// <summary>
    /// Returns the first exact, case-sensitive name match, or null when there is none.
    /// </summary>
    private Fx_Signal FindOriginal(string SignalName)
    {
      foreach (Fx_Signal f in ListAlternateSignals)
      {
        if (f.SignalName == SignalName)
          return f;
      }

      return null;
    }

    #endregion Signalname and channel

    /// <summary>
    /// Items are "1" to "10". A stored time of 2 to 10 is selected at index time-1, so 4 selects
    /// "4". Any other value, including 1, selects index 0.
    /// </summary>
    private void SetComboTime()
    {
      cbo_ChannelOrTime.Items.Clear();
      for (int i = 1; i < 11; i++)
      { cbo_ChannelOrTime.Items.Add(i.ToString()); }

      if(m_DuplineSignalToEdit.FxDup.LongPressTime > 1 && m_DuplineSignalToEdit.FxDup.LongPressTime < 11)
      {
        cbo_ChannelOrTime.SelectedIndex = m_DuplineSignalToEdit.FxDup.LongPressTime - 1;
      }
      else
        cbo_ChannelOrTime.SelectedIndex = 0;
    }

    /// <summary>
    /// The signal's own channel text is inserted first, so it appears even when it is not in the
    /// free list. If there is no current channel, the item after the last one starting with 'b' or
    /// 'B' is selected. If that goes past the end, index 0 is used. An empty list hides the combo
    /// and shows warn instead.
    /// </summary>
    private void SetComboChannels(string warn)
    {
      cbo_ChannelOrTime.Items.Clear();

      string sThis = myBusIos.getChannelText(m_DuplineSignalToEdit.FxDup);
      if (sThis != "")
      { ListUnusedChannels.Insert(0, sThis); }

      if (ListUnusedChannels != null && ListUnusedChannels.Count > 0)
      {
        foreach (string sC in ListUnusedChannels)
        {
          cbo_ChannelOrTime.Items.Add(sC);
        }
        cbo_ChannelOrTime.Visible = true;

        int iSelect = 0;
        if (sThis != "")
        {
          // sThis was inserted at index 0, so this loop stops there and selects it.
          foreach (Object o in cbo_ChannelOrTime.Items)
          { string sCha = o.ToString();
            if (sCha == sThis)
              break;
            iSelect++;
          }
        }
        else
        {
          int i = 0;
          foreach (Object o in cbo_ChannelOrTime.Items)
          {
            string sCha = o.ToString();
            sCha = sCha.Substring(0, 1);
            if (sCha == "b" || sCha == "B")
            { iSelect = i + 1; }
            i++;
          }

          if (iSelect > ListUnusedChannels.Count -1)
            iSelect = 0;
        }

        cbo_ChannelOrTime.SelectedIndex = iSelect;
      }
      else
      {
        cbo_ChannelOrTime.Visible = false;
        L_ChannelOrTime.Text = warn;
      }
    }

    private void PopUp_EnterModuleSignal_Shown(object sender, EventArgs e)
    {
      // Runs each time the form is shown, resetting the result to cancel.
      CancelPressed = true;
    }

    protected override void Dispose(bool disposing)
    {
      // Disposes the components container only on an explicit Dispose, then lets the base form
      // release its controls.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. The second combo is preloaded with "1" to "10", but every signal-mode setup
    /// clears or adds to those items before use.
    /// </summary>
    private void InitializeComponent()
    {
      this.L_Info = new System.Windows.Forms.Label();
      this.button_ok = new System.Windows.Forms.Button();
      this.button_cancel = new System.Windows.Forms.Button();
      this.cbo_UserEntry = new System.Windows.Forms.ComboBox();
      this.cbo_ChannelOrTime = new System.Windows.Forms.ComboBox();
      this.L_ChannelOrTime = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // L_Info
      // 
      this.L_Info.AutoSize = true;
      this.L_Info.Location = new System.Drawing.Point(5, 9);
      this.L_Info.Name = "L_Info";
      this.L_Info.Size = new System.Drawing.Size(35, 13);
      this.L_Info.TabIndex = 7;
      this.L_Info.Text = "label1";
      // 
      // button_ok
      // 
      this.button_ok.Location = new System.Drawing.Point(8, 90);
      this.button_ok.Name = "button_ok";
      this.button_ok.Size = new System.Drawing.Size(81, 23);
      this.button_ok.TabIndex = 6;
      this.button_ok.Text = "Ok";
      this.button_ok.UseVisualStyleBackColor = true;
      // 
      // button_cancel
      // 
      this.button_cancel.Location = new System.Drawing.Point(251, 90);
      this.button_cancel.Name = "button_cancel";
      this.button_cancel.Size = new System.Drawing.Size(81, 23);
      this.button_cancel.TabIndex = 5;
      this.button_cancel.Text = "Cancel";
      this.button_cancel.UseVisualStyleBackColor = true;
      this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
      // 
      // cbo_UserEntry
      // 
      this.cbo_UserEntry.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
      this.cbo_UserEntry.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
      this.cbo_UserEntry.FormattingEnabled = true;
      this.cbo_UserEntry.Location = new System.Drawing.Point(8, 30);
      this.cbo_UserEntry.Name = "cbo_UserEntry";
      this.cbo_UserEntry.Size = new System.Drawing.Size(324, 21);
      this.cbo_UserEntry.TabIndex = 9;
      this.cbo_UserEntry.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbo_UserEntry_KeyPress);
      // 
      // cbo_ChannelOrTime
      // 
      this.cbo_ChannelOrTime.FormattingEnabled = true;
      this.cbo_ChannelOrTime.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
      this.cbo_ChannelOrTime.Location = new System.Drawing.Point(252, 60);
      this.cbo_ChannelOrTime.Name = "cbo_ChannelOrTime";
      this.cbo_ChannelOrTime.Size = new System.Drawing.Size(80, 21);
      this.cbo_ChannelOrTime.TabIndex = 10;
      // 
      // L_ChannelOrTime
      // 
      this.L_ChannelOrTime.AutoSize = true;
      this.L_ChannelOrTime.Location = new System.Drawing.Point(5, 63);
      this.L_ChannelOrTime.Name = "L_ChannelOrTime";
      this.L_ChannelOrTime.Size = new System.Drawing.Size(35, 13);
      this.L_ChannelOrTime.TabIndex = 11;
      this.L_ChannelOrTime.Text = "label1";
      // 
      // PopUp_EnterModuleSignal
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.PapayaWhip;
      this.ClientSize = new System.Drawing.Size(344, 121);
      this.Controls.Add(this.L_ChannelOrTime);
      this.Controls.Add(this.cbo_ChannelOrTime);
      this.Controls.Add(this.cbo_UserEntry);
      this.Controls.Add(this.L_Info);
      this.Controls.Add(this.button_ok);
      this.Controls.Add(this.button_cancel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.MaximumSize = new System.Drawing.Size(350, 145);
      this.Name = "PopUp_EnterModuleSignal";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Form_EditBox";
      this.Shown += new System.EventHandler(this.PopUp_EnterModuleSignal_Shown);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    private Label L_Info;
    private Button button_ok;
    private Button button_cancel;
    private ComboBox cbo_UserEntry;
    private ComboBox cbo_ChannelOrTime;
    private Label L_ChannelOrTime;
    private IContainer components;

  
  }
}

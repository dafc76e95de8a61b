using System.Windows.Documents;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Input;
using System.Diagnostics;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using ObsaTra.Models;

namespace ObsaTra
{
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Controls.Ribbon;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.Media3D;
using System.Windows.Media.TextFormatting;
using System.Windows.Navigation;
    
    
    /// <summary>
    /// MainWindow
    /// </summary>
    public partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector {
        
        #pragma warning disable 1591
        

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
                this.Loaded += new System.Windows.RoutedEventHandler(this.Window_Loaded);
                this.Closing += new System.ComponentModel.CancelEventHandler(this.Window_Closing);
                return;
            case 2:
                ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.AddKey_Executed);
                return;
            case 3:
                ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.AddUrl_Executed);
                return;
            case 4:
                ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.ExitApp_Executed);
                return;
            case 5:
                ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.SaveCsv_Executed);
                return;
            case 6:
                ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.RunApp_Executed);
                return;
            case 7:
                ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.Help_Executed);
                return;
            case 8:
                ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.Settings_Executed);
                return;
            case 9:
                ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.Filters_Executed);
                return;
            case 10:
                ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.Undo_Executed);
                return;
            case 11:
                this.RibbonWinWFEE = ((System.Windows.Controls.Ribbon.Ribbon)(target));
                return;
            case 12:
                this.mnuUserPanel = ((System.Windows.Controls.Ribbon.RibbonMenuButton)(target));
                return;
            case 13:
                this.btnRegister = ((System.Windows.Controls.Ribbon.RibbonMenuItem)(target));
                this.btnRegister.Click += new System.Windows.RoutedEventHandler(this.btnRegister_Click);
                return;
            case 14:
                this.btnManage = ((System.Windows.Controls.Ribbon.RibbonMenuItem)(target));
                this.btnManage.Click += new System.Windows.RoutedEventHandler(this.btnManage_Click);
                return;
            case 15:
                this.btnSignOut = ((System.Windows.Controls.Ribbon.RibbonMenuItem)(target));
                this.btnSignOut.Click += new System.Windows.RoutedEventHandler(this.btnSignOut_Click);
                return;
            case 16:
                this.mnuAlertPanel = ((System.Windows.Controls.Ribbon.RibbonMenuButton)(target));
                return;
            case 17:
                this.btnUpdateAlert = ((System.Windows.Controls.Ribbon.RibbonMenuItem)(target));
                this.btnUpdateAlert.Click += new System.Windows.RoutedEventHandler(this.mnuCheckUpdate_Click);
                return;
            case 18:
                this.btnCustomAlert = ((System.Windows.Controls.Ribbon.RibbonMenuItem)(target));
                this.btnCustomAlert.Click += new System.Windows.RoutedEventHandler(this.btnCustomAlert_Click);
                return;
            case 19:
                this.mainTopMenu = ((System.Windows.Controls.Menu)(target));
                return;
            case 20:
                this.mnuAddUrls = ((System.Windows.Controls.MenuItem)(target));
                return;
            case 21:
                this.mnuClearUndo = ((System.Windows.Controls.MenuItem)(target));
                return;
            case 22:
                this.mnuSaveMenu = ((System.Windows.Controls.MenuItem)(target));
                return;
            case 23:
                this.mnuSaveCsv = ((System.Windows.Controls.MenuItem)(target));
                return;
            case 24:
                this.mnuSaveTx = ((System.Windows.Controls.MenuItem)(target));
                this.mnuSaveTx.Click += new System.Windows.RoutedEventHandler(this.BtnSaveTxt_Click);
                return;
            case 25:
                this.mnuSaveXls = ((System.Windows.Controls.MenuItem)(target));
                this.mnuSaveXls.Click += new System.Windows.RoutedEventHandler(this.btnSaveXlsx_Click);
                return;
            case 26:
                this.mnuExit = ((System.Windows.Controls.MenuItem)(target));
                return;
            case 27:
                this.mnuFilterMenu = ((System.Windows.Controls.MenuItem)(target));
                return;
            case 28:
                this.mnuFilterEmailContent = ((System.Windows.Controls.MenuItem)(target));
                return;
            case 29:
                this.mnuFilterClear = ((System.Windows.Controls.MenuItem)(target));
                this.mnuFilterClear.Click += new System.Windows.RoutedEventHandler(this.btnFilterClear_Click);
                return;
            case 30:
                this.mnuSettings = ((System.Windows.Controls.MenuItem)(target));
                return;
            case 31:
                this.mnuStart = ((System.Windows.Controls.MenuItem)(target));
                return;
            case 32:
                this.mnuHelp = ((System.Windows.Controls.MenuItem)(target));
                return;
            case 33:
                this.mnuActivate = ((System.Windows.Controls.MenuItem)(target));
                this.mnuActivate.Click += new System.Windows.RoutedEventHandler(this.mnuActivate_Click);
                return;
            case 34:
                this.mnuCheckUpdate = ((System.Windows.Controls.MenuItem)(target));
                this.mnuCheckUpdate.Click += new System.Windows.RoutedEventHandler(this.mnuCheckUpdate_Click);
                return;
            case 35:
                this.mnuSendProblem = ((System.Windows.Controls.MenuItem)(target));
                this.mnuSendProblem.Click += new System.Windows.RoutedEventHandler(this.mnuSendProblem_Click);
                return;
            case 36:
                this.mnuSendSuggestion = ((System.Windows.Controls.MenuItem)(target));
                this.mnuSendSuggestion.Click += new System.Windows.RoutedEventHandler(this.mnuSendSuggestion_Click);
                return;
            case 37:
                this.mnuContactSupport = ((System.Windows.Controls.MenuItem)(target));
                this.mnuContactSupport.Click += new System.Windows.RoutedEventHandler(this.mnuContactSupport_Click);
                return;
            case 38:
                this.mnuAbout = ((System.Windows.Controls.MenuItem)(target));
                this.mnuAbout.Click += new System.Windows.RoutedEventHandler(this.mnuAbout_Click);
                return;
            case 39:
                this.GalleryItem1 = ((System.Windows.Controls.Ribbon.RibbonGalleryItem)(target));
                return;
            case 40:
                this.lblAppName = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 41:
                ((System.Windows.Documents.Hyperlink)(target)).RequestNavigate += new System.Windows.Navigation.RequestNavigateEventHandler(this.Hyperlink_RequestNavigate);
                return;
            case 42:
                ((System.Windows.Documents.Hyperlink)(target)).RequestNavigate += new System.Windows.Navigation.RequestNavigateEventHandler(this.Hyperlink_RequestNavigate);
                return;
            case 43:
                ((System.Windows.Controls.Ribbon.RibbonApplicationMenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.mnuAbout_Click);
                return;
            case 44:
                this.menuItem1 = ((System.Windows.Controls.Ribbon.RibbonApplicationMenuItem)(target));
                this.menuItem1.Click += new System.Windows.RoutedEventHandler(this.btnAddUrls_Click);
                return;
            case 45:
                ((System.Windows.Controls.Ribbon.RibbonApplicationMenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.btnClearSelected_Click);
                return;
            case 46:
                ((System.Windows.Controls.Ribbon.RibbonApplicationMenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.btnClearAll_Click);
                return;
            case 47:
                ((System.Windows.Controls.Ribbon.RibbonApplicationMenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.BtnSaveTxt_Click);
                return;
            case 48:
                ((System.Windows.Controls.Ribbon.RibbonApplicationMenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.BtnSaveCsv_Click);
                return;
            case 49:
                ((System.Windows.Controls.Ribbon.RibbonApplicationMenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.mnuHelp_Click);
                return;
            case 50:
                ((System.Windows.Controls.Ribbon.RibbonApplicationMenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.mnuSendProblem_Click);
                return;
            case 51:
                ((System.Windows.Controls.Ribbon.RibbonApplicationMenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.mnuSendSuggestion_Click);
                return;
            case 52:
                ((System.Windows.Controls.Ribbon.RibbonApplicationMenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.mnuContactSupport_Click);
                return;
            case 53:
                ((System.Windows.Controls.Ribbon.RibbonApplicationMenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.mnuCheckUpdate_Click);
                return;
            case 54:
                ((System.Windows.Controls.Ribbon.RibbonApplicationMenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.btnRegister_Click);
                return;
            case 55:
                ((System.Windows.Controls.Ribbon.RibbonApplicationMenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.mnuExit_Click);
                return;
            case 56:
                this.rbnMain = ((System.Windows.Controls.Ribbon.RibbonTab)(target));
                return;
            case 57:
                this.grpExtract = ((System.Windows.Controls.Ribbon.RibbonGroup)(target));
                return;
            case 58:
                this.OptEmail = ((System.Windows.Controls.RadioButton)(target));
                this.OptEmail.Checked += new System.Windows.RoutedEventHandler(this.OptEmail_Checked);
                return;
            case 59:
                this.OptPhone = ((System.Windows.Controls.RadioButton)(target));
                this.OptPhone.Checked += new System.Windows.RoutedEventHandler(this.OptPhone_Checked);
                return;
            case 60:
                this.OptItem = ((System.Windows.Controls.RadioButton)(target));
                this.OptItem.Checked += new System.Windows.RoutedEventHandler(this.OptItem_Checked);
                return;
            case 61:
                this.grpExtractFrom = ((System.Windows.Controls.Ribbon.RibbonGroup)(target));
                return;
            case 62:
                this.OptKeywords = ((System.Windows.Controls.RadioButton)(target));
                this.OptKeywords.Checked += new System.Windows.RoutedEventHandler(this.OptKeywords_Checked);
                return;
            case 63:
                this.OptUrls = ((System.Windows.Controls.RadioButton)(target));
                this.OptUrls.Checked += new System.Windows.RoutedEventHandler(this.OptUrls_Checked);
                return;
            case 64:
                this.grpStart = ((System.Windows.Controls.Ribbon.RibbonGroup)(target));
                return;
            case 65:
                this.btnStart = ((System.Windows.Controls.Ribbon.RibbonButton)(target));
                this.btnStart.Click += new System.Windows.RoutedEventHandler(this.btnStartUrls_Click);
                return;
            case 66:
                this.btnPauseResume = ((System.Windows.Controls.Ribbon.RibbonToggleButton)(target));
                this.btnPauseResume.Click += new System.Windows.RoutedEventHandler(this.btnPauseResume_Click);
                return;
            case 67:
                this.btnStop = ((System.Windows.Controls.Ribbon.RibbonButton)(target));
                this.btnStop.Click += new System.Windows.RoutedEventHandler(this.BtnStop_Click);
                return;
            case 68:
                this.grpFiles = ((System.Windows.Controls.Ribbon.RibbonGroup)(target));
                return;
            case 69:
                this.mnuAdd = ((System.Windows.Controls.Ribbon.RibbonButton)(target));
                this.mnuAdd.Click += new System.Windows.RoutedEventHandler(this.btnAddUrls_Click);
                return;
            case 70:
                this.btnClearFilesMenu = ((System.Windows.Controls.Ribbon.RibbonMenuButton)(target));
                return;
            case 71:
                this.btnClearAll = ((System.Windows.Controls.Ribbon.RibbonMenuItem)(target));
                this.btnClearAll.Click += new System.Windows.RoutedEventHandler(this.btnClearAll_Click);
                return;
            case 72:
                this.btnClearFilesFinished = ((System.Windows.Controls.Ribbon.RibbonMenuItem)(target));
                this.btnClearFilesFinished.Click += new System.Windows.RoutedEventHandler(this.btnClearFilesFinished_Click);
                return;
            case 73:
                this.btnClearFilesUndo = ((System.Windows.Controls.Ribbon.RibbonMenuItem)(target));
                this.btnClearFilesUndo.Click += new System.Windows.RoutedEventHandler(this.btnClearFilesUndo_Click);
                return;
            case 74:
                this.btnFilterMenu = ((System.Windows.Controls.Ribbon.RibbonMenuButton)(target));
                return;
            case 75:
                this.btnFilterEmailContent = ((System.Windows.Controls.Ribbon.RibbonMenuItem)(target));
                this.btnFilterEmailContent.Click += new System.Windows.RoutedEventHandler(this.BtnFilterTinyEmail_Click);
                return;
            case 76:
                this.btnUniqueItems = ((System.Windows.Controls.Ribbon.RibbonMenuItem)(target));
                this.btnUniqueItems.Click += new System.Windows.RoutedEventHandler(this.btnUniqueItems_Click);
                return;
            case 77:
                this.btnDupesItems = ((System.Windows.Controls.Ribbon.RibbonMenuItem)(target));
                this.btnDupesItems.Click += new System.Windows.RoutedEventHandler(this.btnDupesItems_Click);
                return;
            case 78:
                this.btnFilterClear = ((System.Windows.Controls.Ribbon.RibbonMenuItem)(target));
                this.btnFilterClear.Click += new System.Windows.RoutedEventHandler(this.btnFilterClear_Click);
                return;
            case 79:
                this.grpSave = ((System.Windows.Controls.Ribbon.RibbonGroup)(target));
                return;
            case 80:
                this.btnSaveMenu = ((System.Windows.Controls.Ribbon.RibbonMenuButton)(target));
                return;
            case 81:
                this.btnSaveTxt = ((System.Windows.Controls.Ribbon.RibbonMenuItem)(target));
                this.btnSaveTxt.Click += new System.Windows.RoutedEventHandler(this.BtnSaveTxt_Click);
                return;
            case 82:
                this.btnSaveCsv = ((System.Windows.Controls.Ribbon.RibbonMenuItem)(target));
                this.btnSaveCsv.Click += new System.Windows.RoutedEventHandler(this.BtnSaveCsv_Click);
                return;
            case 83:
                this.btnSaveXlsx = ((System.Windows.Controls.Ribbon.RibbonMenuItem)(target));
                this.btnSaveXlsx.Click += new System.Windows.RoutedEventHandler(this.btnSaveXlsx_Click);
                return;
            case 84:
                this.grpSupport = ((System.Windows.Controls.Ribbon.RibbonGroup)(target));
                return;
            case 85:
                this.btnHelp = ((System.Windows.Controls.Ribbon.RibbonButton)(target));
                this.btnHelp.Click += new System.Windows.RoutedEventHandler(this.btnHelp_Click);
                return;
            case 86:
                this.btnContact = ((System.Windows.Controls.Ribbon.RibbonButton)(target));
                this.btnContact.Click += new System.Windows.RoutedEventHandler(this.mnuContactSupport_Click);
                return;
            case 87:
                this.btnOrder = ((System.Windows.Controls.Ribbon.RibbonButton)(target));
                this.btnOrder.Click += new System.Windows.RoutedEventHandler(this.btnOrder_Click);
                return;
            case 88:
                this.btnRegisterApp = ((System.Windows.Controls.Ribbon.RibbonButton)(target));
                this.btnRegisterApp.Click += new System.Windows.RoutedEventHandler(this.btnRegister_Click);
                return;
            case 89:
                this.rbnSettings = ((System.Windows.Controls.Ribbon.RibbonTab)(target));
                return;
            case 90:
                this.ChkScanOnlyUrls = ((System.Windows.Controls.RadioButton)(target));
                return;
            case 91:
                this.ChkScanAllUrls = ((System.Windows.Controls.RadioButton)(target));
                return;
            case 92:
                this.ChkScanDomain = ((System.Windows.Controls.RadioButton)(target));
                return;
            case 93:
                this.txtScanDepth = ((System.Windows.Controls.Slider)(target));
                return;
            case 94:
                this.txtScanPage = ((System.Windows.Controls.Slider)(target));
                return;
            case 95:
                this.txtMaxUrl = ((System.Windows.Controls.Slider)(target));
                return;
            case 96:
                this.ChkAutoStart = ((System.Windows.Controls.CheckBox)(target));
                this.ChkAutoStart.Click += new System.Windows.RoutedEventHandler(this.ChkAutoStart_Click);
                return;
            case 97:
                this.ChkSaveOnlyItems = ((System.Windows.Controls.CheckBox)(target));
                this.ChkSaveOnlyItems.Checked += new System.Windows.RoutedEventHandler(this.ChkSaveOnlyItems_Checked);
                this.ChkSaveOnlyItems.Unchecked += new System.Windows.RoutedEventHandler(this.ChkSaveOnlyItems_Unchecked);
                return;
            case 98:
                this.ChkAutoSave = ((System.Windows.Controls.CheckBox)(target));
                this.ChkAutoSave.Checked += new System.Windows.RoutedEventHandler(this.ChkAutoSave_Checked);
                return;
            case 99:
                this.ChkFilteredData = ((System.Windows.Controls.CheckBox)(target));
                this.ChkFilteredData.Click += new System.Windows.RoutedEventHandler(this.ChkFilteredData_Click);
                return;
            case 100:
                this.ChkListDuplicate = ((System.Windows.Controls.CheckBox)(target));
                this.ChkListDuplicate.Click += new System.Windows.RoutedEventHandler(this.ChkListDuplicate_Click);
                return;
            case 101:
                this.TxtSaveFile = ((System.Windows.Controls.TextBox)(target));
                this.TxtSaveFile.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(this.TxtSaveFile_MouseDoubleClick);
                return;
            case 102:
                this.PanelSkippedSites = ((System.Windows.Controls.DockPanel)(target));
                return;
            case 103:
                this.lstSkipUrls = ((System.Windows.Controls.TextBox)(target));
                return;
            case 104:
                this.PanelSkippedEmails = ((System.Windows.Controls.DockPanel)(target));
                return;
            case 105:
                this.lstSkipEmails = ((System.Windows.Controls.TextBox)(target));
                return;
            case 106:
                this.btnSaveSetting = ((System.Windows.Controls.Ribbon.RibbonButton)(target));
                this.btnSaveSetting.Click += new System.Windows.RoutedEventHandler(this.btnSaveSetting_Click);
                return;
            case 107:
                this.btnResetSetting = ((System.Windows.Controls.Ribbon.RibbonButton)(target));
                this.btnResetSetting.Click += new System.Windows.RoutedEventHandler(this.btnResetSetting_Click);
                return;
            case 108:
                this.btnCloseSetting = ((System.Windows.Controls.Ribbon.RibbonButton)(target));
                this.btnCloseSetting.Click += new System.Windows.RoutedEventHandler(this.btnCloseSetting_Click);
                return;
            case 109:
                this.PanelSE = ((System.Windows.Controls.DockPanel)(target));
                return;
            case 110:
                this.lstSeList = ((System.Windows.Controls.ListBox)(target));
                return;
            case 111:
                this.cmbLocations = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 113:
                this.grpRegEx = ((System.Windows.Controls.GroupBox)(target));
                return;
            case 114:
                this.OptDefaultPattern = ((System.Windows.Controls.RadioButton)(target));
                return;
            case 115:
                this.OptCustomPattern = ((System.Windows.Controls.RadioButton)(target));
                this.OptCustomPattern.Checked += new System.Windows.RoutedEventHandler(this.OptCustomPattern_Checked);
                return;
            case 116:
                this.TxtRegExPattern = ((System.Windows.Controls.TextBox)(target));
                return;
            case 117:
                this.TxtRegExPatternCustom = ((System.Windows.Controls.TextBox)(target));
                return;
            case 118:
                this.cmbFileFilter = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 119:
                this.TxtInitialDir = ((System.Windows.Controls.TextBox)(target));
                return;
            case 120:
                this.btnInitialDir = ((System.Windows.Controls.Button)(target));
                this.btnInitialDir.Click += new System.Windows.RoutedEventHandler(this.btnInitialDir_Click);
                return;
            case 121:
                this.lblConnectedMails = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 122:
                this.lstAccounts = ((System.Windows.Controls.ListView)(target));
                this.lstAccounts.KeyDown += new System.Windows.Input.KeyEventHandler(this.lstAccounts_KeyDown);
                this.lstAccounts.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(this.lstAccounts_MouseDoubleClick);
                return;
            case 124:
                this.tabUrlsSE = ((System.Windows.Controls.TabControl)(target));
                return;
            case 125:
                this.tabUrls = ((System.Windows.Controls.TabItem)(target));
                return;
            case 126:
                this.ChkUrls = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 127:
                this.lstRawUrls = ((System.Windows.Controls.TextBox)(target));
                return;
            case 128:
                this.tabSE = ((System.Windows.Controls.TabItem)(target));
                return;
            case 129:
                this.ChkSE = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 130:
                this.lstKeywords = ((System.Windows.Controls.TextBox)(target));
                return;
            case 131:
                this.mainGrid = ((System.Windows.Controls.Grid)(target));
                return;
            case 132:
                this.lblFileListCount = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 133:
                this.lstUrlList = ((System.Windows.Controls.ListView)(target));
                return;
            case 134:
                this.lblEmailListCountCap = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 135:
                this.lblEmailListCount = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 136:
                this.btnClearMultiFilter = ((System.Windows.Controls.Button)(target));
                this.btnClearMultiFilter.Click += new System.Windows.RoutedEventHandler(this.btnClearMultiFilter_Click);
                return;
            case 137:
                this.BtnFilterTinyEmail = ((System.Windows.Controls.Button)(target));
                this.BtnFilterTinyEmail.Click += new System.Windows.RoutedEventHandler(this.BtnFilterTinyEmail_Click);
                return;
            case 138:
                this.BtnShowLog = ((System.Windows.Controls.Button)(target));
                this.BtnShowLog.Click += new System.Windows.RoutedEventHandler(this.BtnShowLog_Click);
                return;
            case 139:
                this.lblShowLog = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 140:
                this.lstEmailList = ((System.Windows.Controls.ListView)(target));
                this.lstEmailList.AddHandler(System.Windows.Controls.Primitives.ButtonBase.ClickEvent, new System.Windows.RoutedEventHandler(this.lstEmailList_Click));
                this.lstEmailList.KeyDown += new System.Windows.Input.KeyEventHandler(this.lstEmailList_KeyDown);
                return;
            case 141:
                ((System.Windows.Controls.MenuItem)(target)).MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(this.Test_MouseDoubleClick);
                return;
            case 142:
                this.lblProcessTime = ((System.Windows.Controls.Primitives.StatusBarItem)(target));
                return;
            case 143:
                this.pbCalculationProgress = ((System.Windows.Controls.ProgressBar)(target));
                this.pbCalculationProgress.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(this.pbCalculationProgress_MouseDoubleClick);
                return;
            case 144:
                this.lblStatusInPb = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 145:
                this.iconTotalFile = ((System.Windows.Controls.Image)(target));
                return;
            case 146:
                this.lblTotalFiles = ((System.Windows.Controls.Primitives.StatusBarItem)(target));
                return;
            case 147:
                this.iconTotalMail = ((System.Windows.Controls.Image)(target));
                return;
            case 148:
                this.lblTotalEmailsCap = ((System.Windows.Controls.Primitives.StatusBarItem)(target));
                return;
            case 149:
                this.lblTotalEmails = ((System.Windows.Controls.Primitives.StatusBarItem)(target));
                return;
            case 150:
                this.iconUniqueMail = ((System.Windows.Controls.Image)(target));
                return;
            case 151:
                this.lblUniqueEmailsCap = ((System.Windows.Controls.Primitives.StatusBarItem)(target));
                return;
            case 152:
                this.lblUniqueEmail = ((System.Windows.Controls.Primitives.StatusBarItem)(target));
                return;
            case 153:
                this.iconDuplicateMail = ((System.Windows.Controls.Image)(target));
                return;
            case 154:
                this.lblDuplicateEmailsCap = ((System.Windows.Controls.Primitives.StatusBarItem)(target));
                return;
            case 155:
                this.lblDuplicateEmails = ((System.Windows.Controls.Primitives.StatusBarItem)(target));
                return;
            }
            this._contentLoaded = true;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IStyleConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 112:
                ((System.Windows.Controls.CheckBox)(target)).Click += new System.Windows.RoutedEventHandler(this.cmbLocations_LostFocus);
                break;
            case 123:
                ((System.Windows.Documents.Hyperlink)(target)).Click += new System.Windows.RoutedEventHandler(this.LnkAttachment_Click);
                break;
            }
        }
    }
}

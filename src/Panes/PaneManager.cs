namespace Cognex.GalnoRia.DataMan.UI.Panes
{
  /// <summary>
  /// This class contains all the panes of the program and a method
  /// to retrieve them.
  /// </summary>
  public class PaneManager
  {
    /// <summary>
    /// Get all the panes of this application.
    /// </summary>
    /// <returns>An array of panes</returns>
    public static PaneBase[] GetPanes()
    {
      // Instantiate all the panes if they do not yet exist
      if (resultsPane == null) resultsPane = new ResultsPane();
      // Each pane is created at most once and kept in a static field, so every Get method hands
      // back the same instances and a pane's state carries over between calls and between reader
      // models.
      if (setupSettingsPane == null) setupSettingsPane = new SetupSettingsPane();
      if (symbologyPane == null) symbologyPane = new SymbologyPane();
      if (dataValidationPane == null) dataValidationPane = new DataValidationPane();
      if (dataFormattingPane == null) dataFormattingPane = new DataFormattingPane();
      if (systemSettingsPane == null) systemSettingsPane = new SystemSettingsPane();
      if (communicationsSettingsPane == null) communicationsSettingsPane = new CommunicationSettingsPane();

      // The array order differs from the creation order above, with communications before system
      // settings. The size in brackets must equal the number of entries or the code does not
      // compile.
      return (new PaneBase[7] 
      {
        resultsPane,
        setupSettingsPane,
        symbologyPane,
        dataValidationPane,
        dataFormattingPane,
        communicationsSettingsPane,
        systemSettingsPane
      });
    }

    /// <summary>
    /// Get all the panes of this application for DM100.
    /// </summary>
    /// <returns>An array of panes</returns>
    public static PaneBase[] GetPanesForDM100()
    {
        // Instantiate all the panes if they do not yet exist
        if (resultsPane == null) resultsPane = new ResultsPane();
        // Uses lightSettingsPane instead of setupSettingsPane, and the _2 system pane instead of
        // systemSettingsPane. Neither setupSettingsPane nor systemSettingsPane is created by this
        // method.
        if (lightSettingsPane == null) lightSettingsPane = new LightSettingsPane();
        if (symbologyPane == null) symbologyPane = new SymbologyPane();
        if (dataValidationPane == null) dataValidationPane = new DataValidationPane();
        if (dataFormattingPane == null) dataFormattingPane = new DataFormattingPane();
        if (communicationsSettingsPane == null) communicationsSettingsPane = new CommunicationSettingsPane();
        if (systemSettingsPaneForDM100_2 == null) systemSettingsPaneForDM100_2 = new SystemSettingsPaneForDM100_2();
        if (processMonitorPane == null) processMonitorPane = new ProcessMonitorPane();

        return (new PaneBase[8] 
      {
        resultsPane,
        lightSettingsPane,
        symbologyPane,
        dataValidationPane,
        dataFormattingPane,
        communicationsSettingsPane,
        systemSettingsPaneForDM100_2,
        processMonitorPane
      });
    }

    /// <summary>
    /// Get all the panes of this application for DM100.
    /// </summary>
    /// <returns>An array of panes</returns>
    public static PaneBase[] GetPanesForDM100_CQ()
    {
        // Instantiate all the panes if they do not yet exist
        if (resultsPane == null) resultsPane = new ResultsPane();
        // Same set as GetPanesForDM100 plus codeQualitySettingsPane, placed fifth, so the array
        // has 9 entries instead of 8.
        if (lightSettingsPane == null) lightSettingsPane = new LightSettingsPane();
        if (symbologyPane == null) symbologyPane = new SymbologyPane();
        if (dataValidationPane == null) dataValidationPane = new DataValidationPane();
        if (codeQualitySettingsPane == null) codeQualitySettingsPane = new CodeQualitySettingsPane();
        if (dataFormattingPane == null) dataFormattingPane = new DataFormattingPane();
        if (communicationsSettingsPane == null) communicationsSettingsPane = new CommunicationSettingsPane();
        if (systemSettingsPaneForDM100_2 == null) systemSettingsPaneForDM100_2 = new SystemSettingsPaneForDM100_2();
        if (processMonitorPane == null) processMonitorPane = new ProcessMonitorPane();

        return (new PaneBase[9] 
      {
        resultsPane,
        lightSettingsPane,
        symbologyPane,
        dataValidationPane,
        codeQualitySettingsPane,
        dataFormattingPane,
        communicationsSettingsPane,
        systemSettingsPaneForDM100_2,
        processMonitorPane
      });
    }

    /// <summary>
    /// Get all the panes of this application for DM75x0(CQ) and DM150.
    /// </summary>
    /// <returns>An array of panes</returns>
    public static PaneBase[] GetPanesForDM75x0_CQ()
    {
        // Instantiate all the panes if they do not yet exist
        if (resultsPane == null) resultsPane = new ResultsPane();
        // Same set as GetPanes plus codeQualitySettingsPane, placed fifth, so the array has 8
        // entries instead of 7.
        if (setupSettingsPane == null) setupSettingsPane = new SetupSettingsPane();
        if (symbologyPane == null) symbologyPane = new SymbologyPane();
        if (dataValidationPane == null) dataValidationPane = new DataValidationPane();
        if (dataFormattingPane == null) dataFormattingPane = new DataFormattingPane();
        if (systemSettingsPane == null) systemSettingsPane = new SystemSettingsPane();
        if (communicationsSettingsPane == null) communicationsSettingsPane = new CommunicationSettingsPane();
        if (codeQualitySettingsPane == null) codeQualitySettingsPane = new CodeQualitySettingsPane();

        return (new PaneBase[8] 
      {
        resultsPane,
        setupSettingsPane,
        symbologyPane,
        dataValidationPane,
        codeQualitySettingsPane,
        dataFormattingPane,
        communicationsSettingsPane,
        systemSettingsPane
      });
    }

    /// <summary>
    /// Get all the panes of this application.
    /// </summary>
    /// <returns>An array of panes</returns>
    public static PaneBase[] GetPanesAll()
    {
        // Instantiate all the panes if they do not yet exist
        if (resultsPane == null) resultsPane = new ResultsPane();
        // Holds both setupSettingsPane and lightSettingsPane, and uses SystemSettingsPaneForDM100
        // rather than SystemSettingsPane or the _2 variant, for 10 entries.
        if (setupSettingsPane == null) setupSettingsPane = new SetupSettingsPane();
        if (lightSettingsPane == null) lightSettingsPane = new LightSettingsPane();
        if (symbologyPane == null) symbologyPane = new SymbologyPane();
        if (dataValidationPane == null) dataValidationPane = new DataValidationPane();
        if (dataFormattingPane == null) dataFormattingPane = new DataFormattingPane();
        if (communicationsSettingsPane == null) communicationsSettingsPane = new CommunicationSettingsPane();
        if (codeQualitySettingsPane == null) codeQualitySettingsPane = new CodeQualitySettingsPane();
        if (systemSettingsPaneForDM100 == null) systemSettingsPaneForDM100 = new SystemSettingsPaneForDM100();
        if (processMonitorPane == null) processMonitorPane = new ProcessMonitorPane();

        return (new PaneBase[10] 
      {
        resultsPane,
        setupSettingsPane,
        lightSettingsPane,
        symbologyPane,
        dataValidationPane,
        codeQualitySettingsPane,
        dataFormattingPane,
        communicationsSettingsPane,
        systemSettingsPaneForDM100,
              processMonitorPane
            });
    }

    /// <summary>
    /// These stay null until a Get method that needs the pane creates it. Nothing here resets them,
    /// so the instances live for the rest of the process.
    /// </summary>
    static ResultsPane resultsPane = null;
    static SetupSettingsPane setupSettingsPane = null;
    static SymbologyPane symbologyPane = null;
    static DataValidationPane dataValidationPane = null;
    static DataFormattingPane dataFormattingPane = null;
    static SystemSettingsPane systemSettingsPane = null;
    static CommunicationSettingsPane communicationsSettingsPane = null;
    static LightSettingsPane lightSettingsPane = null;
    static SystemSettingsPaneForDM100 systemSettingsPaneForDM100 = null;
    static SystemSettingsPaneForDM100_2 systemSettingsPaneForDM100_2 = null;
    static ProcessMonitorPane processMonitorPane = null;
    static CodeQualitySettingsPane codeQualitySettingsPane = null;
  }
}

/*
 * Builds a report panel of eleven metric rows plus a car ID and two area pickers, all driven
 * through bindings set up in the constructor. InitializeComponent has to run first because it
 * creates the named elements that every later call targets. Each AcWpfUtility.SetBindControl call
 * names a control, one of its dependency properties, a property path, a BindingMode and an
 * UpdateSourceTrigger. Each metric row has three parts: a caption whose text comes from a path
 * under WordModel, a value whose text and foreground come from a root property and its
 * Color-suffixed partner, and an advice text from the Description-suffixed partner. All three
 * parts of every row share the single MiddleTitleFontSize path, and the two combo boxes each bind
 * an item list and a selected item.
 */
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// Contains user controls, child components, and resources for the AdjustmentAdviceContentsView class
    /// </summary>
    public partial class AdjustmentAdviceContentsView :UserControl
    {
        #region Constructor
        /// <summary>
        /// This is the constructor to initialize all the class attribute parameters
        /// </summary>
        public AdjustmentAdviceContentsView()
        {
            //To do binding the variable with VisualStudio components.
            InitializeComponent();
            
            
            //CarID
            AcWpfUtility.SetBindControl(CarID, TextBlock.TextProperty, "WordModel.CarID", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);

            //画素数の妥当性率
            AcWpfUtility.SetBindControl(AppropriateRateOfPixelsNumber, TextBlock.TextProperty, "WordModel.AppropriateRateOfPixelsNumber", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Metric captions read their wording from WordModel but their size from
            // MiddleTitleFontSize at the root of the path, so one source property rescales every
            // caption, value and advice text together; the CarID caption above has no size binding
            // and is not affected by it.
            AcWpfUtility.SetBindControl(AppropriateRateOfPixelsNumber, TextBlock.FontSizeProperty, "MiddleTitleFontSize", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            //ナンバープレート傾きの妥当性率
            AcWpfUtility.SetBindControl(AppropriateRateOfPlateTilt, TextBlock.TextProperty, "WordModel.AppropriateRateOfPlateTilt", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Each caption takes exactly two bindings, text and size; a new metric row needs both
            // calls, with the WordModel member named after the metric.
            AcWpfUtility.SetBindControl(AppropriateRateOfPlateTilt, TextBlock.FontSizeProperty, "MiddleTitleFontSize", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            //明暗差の妥当性率
            AcWpfUtility.SetBindControl(AppropriateRateOfBrightnessDifference, TextBlock.TextProperty, "WordModel.AppropriateRateOfBrightnessDifference", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            // OneWay carries source changes into the caption and writes nothing back to WordModel.
            AcWpfUtility.SetBindControl(AppropriateRateOfBrightnessDifference, TextBlock.FontSizeProperty, "MiddleTitleFontSize", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            //検出領域内割合
            AcWpfUtility.SetBindControl(InternalRatioOfDetectionArea, TextBlock.TextProperty, "WordModel.InternalRatioOfDetectionArea", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(InternalRatioOfDetectionArea, TextBlock.FontSizeProperty, "MiddleTitleFontSize", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            //認識結果一致率_陸運支局
            AcWpfUtility.SetBindControl(MatchRateOfRecognitionResults_LandTransportBranch, TextBlock.TextProperty, "WordModel.MatchRateOfRecognitionResults_LandTransportBranch", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The recognition-match captions keep the underscore and suffix of the metric name
            // inside the WordModel path, e.g.
            // WordModel.MatchRateOfRecognitionResults_LandTransportBranch.
            AcWpfUtility.SetBindControl(MatchRateOfRecognitionResults_LandTransportBranch, TextBlock.FontSizeProperty, "MiddleTitleFontSize", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            //認識結果一致率_車種
            AcWpfUtility.SetBindControl(MatchRateOfRecognitionResults_VehicleType, TextBlock.TextProperty, "WordModel.MatchRateOfRecognitionResults_VehicleType", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(MatchRateOfRecognitionResults_VehicleType, TextBlock.FontSizeProperty, "MiddleTitleFontSize", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            //認識結果一致率_種別
            AcWpfUtility.SetBindControl(MatchRateOfRecognitionResults_Type, TextBlock.TextProperty, "WordModel.MatchRateOfRecognitionResults_Type", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(MatchRateOfRecognitionResults_Type, TextBlock.FontSizeProperty, "MiddleTitleFontSize", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            //認識結果一致率_一連指定番号
            AcWpfUtility.SetBindControl(MatchRateOfRecognitionResults_SerialNumber, TextBlock.TextProperty, "WordModel.MatchRateOfRecognitionResults_SerialNumber", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(MatchRateOfRecognitionResults_SerialNumber, TextBlock.FontSizeProperty, "MiddleTitleFontSize", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            //使用データ数（認識結果数）
            AcWpfUtility.SetBindControl(NumberOfRecognitionResults, TextBlock.TextProperty, "WordModel.NumberOfRecognitionResults", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Despite sitting among the rates, the count of recognition results uses the same
            // caption pattern and the same shared font size.
            AcWpfUtility.SetBindControl(NumberOfRecognitionResults, TextBlock.FontSizeProperty, "MiddleTitleFontSize", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            //データ欠損率
            AcWpfUtility.SetBindControl(DataLossRate, TextBlock.TextProperty, "WordModel.DataLossRate", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(DataLossRate, TextBlock.FontSizeProperty, "MiddleTitleFontSize", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            //伝送不明受信パケット
            AcWpfUtility.SetBindControl(MissingReceivedPacket, TextBlock.TextProperty, "WordModel.MissingReceivedPacket", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Last caption; the value cells that follow reuse the same member names, but at the
            // root of the path rather than under WordModel.
            AcWpfUtility.SetBindControl(MissingReceivedPacket, TextBlock.FontSizeProperty, "MiddleTitleFontSize", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            
            // The value cell binds the bare name AppropriateRateOfPixelsNumber, while its caption
            // binds WordModel.AppropriateRateOfPixelsNumber; the same member name lives at two
            // levels of the source, so a rename has to touch both paths and keep them apart.
            AcWpfUtility.SetBindControl(ValueOfAppropriateRateOfPixelsNumber, TextBlock.TextProperty, "AppropriateRateOfPixelsNumber", System.Windows.Data.BindingMode.TwoWay, UpdateSourceTrigger.Default);
            // Values share MiddleTitleFontSize with captions and advice, so a row keeps one text
            // size throughout.
            AcWpfUtility.SetBindControl(ValueOfAppropriateRateOfPixelsNumber, TextBlock.FontSizeProperty, "MiddleTitleFontSize", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Foreground comes from the name plus Color, letting the source colour each value on
            // its own; the path has to yield something WPF can convert to a Brush, otherwise the
            // binding falls back to the property's default.
            AcWpfUtility.SetBindControl(ValueOfAppropriateRateOfPixelsNumber, TextBlock.ForegroundProperty, "AppropriateRateOfPixelsNumberColor", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            
            // Every later value cell repeats the three bindings of the first: text from the bare
            // name, size from MiddleTitleFontSize, colour from the name with Color appended.
            AcWpfUtility.SetBindControl(ValueOfAppropriateRateOfPlateTilt, TextBlock.TextProperty, "AppropriateRateOfPlateTilt", System.Windows.Data.BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(ValueOfAppropriateRateOfPlateTilt, TextBlock.FontSizeProperty, "MiddleTitleFontSize", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(ValueOfAppropriateRateOfPlateTilt, TextBlock.ForegroundProperty, "AppropriateRateOfPlateTiltColor", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            
            AcWpfUtility.SetBindControl(ValueOfAppropriateRateOfBrightnessDifference, TextBlock.TextProperty, "AppropriateRateOfBrightnessDifference", System.Windows.Data.BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(ValueOfAppropriateRateOfBrightnessDifference, TextBlock.FontSizeProperty, "MiddleTitleFontSize", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(ValueOfAppropriateRateOfBrightnessDifference, TextBlock.ForegroundProperty, "AppropriateRateOfBrightnessDifferenceColor", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            
            // For the detection-area ratio the colour path is InternalRatioOfDetectionAreaColor,
            // formed by the same rule.
            AcWpfUtility.SetBindControl(ValueOfInternalRatioOfDetectionArea, TextBlock.TextProperty, "InternalRatioOfDetectionArea", System.Windows.Data.BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(ValueOfInternalRatioOfDetectionArea, TextBlock.FontSizeProperty, "MiddleTitleFontSize", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(ValueOfInternalRatioOfDetectionArea, TextBlock.ForegroundProperty, "InternalRatioOfDetectionAreaColor", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            
            // Recognition-match names keep their underscore, and the suffix goes after the full
            // name, e.g. MatchRateOfRecognitionResults_LandTransportBranch becomes
            // MatchRateOfRecognitionResults_LandTransportBranchColor.
            AcWpfUtility.SetBindControl(ValueOfMatchRateOfRecognitionResults_LandTransportBranch, TextBlock.TextProperty, "MatchRateOfRecognitionResults_LandTransportBranch", System.Windows.Data.BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(ValueOfMatchRateOfRecognitionResults_LandTransportBranch, TextBlock.FontSizeProperty, "MiddleTitleFontSize", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(ValueOfMatchRateOfRecognitionResults_LandTransportBranch, TextBlock.ForegroundProperty, "MatchRateOfRecognitionResults_LandTransportBranchColor", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            
            AcWpfUtility.SetBindControl(ValueOfMatchRateOfRecognitionResults_VehicleType, TextBlock.TextProperty, "MatchRateOfRecognitionResults_VehicleType", System.Windows.Data.BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(ValueOfMatchRateOfRecognitionResults_VehicleType, TextBlock.FontSizeProperty, "MiddleTitleFontSize", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(ValueOfMatchRateOfRecognitionResults_VehicleType, TextBlock.ForegroundProperty, "MatchRateOfRecognitionResults_VehicleTypeColor", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            
            // The Type row and the VehicleType row differ only after the underscore, so copying
            // one row's bindings to make another needs all three paths changed.
            AcWpfUtility.SetBindControl(ValueOfMatchRateOfRecognitionResults_Type, TextBlock.TextProperty, "MatchRateOfRecognitionResults_Type", System.Windows.Data.BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(ValueOfMatchRateOfRecognitionResults_Type, TextBlock.FontSizeProperty, "MiddleTitleFontSize", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(ValueOfMatchRateOfRecognitionResults_Type, TextBlock.ForegroundProperty, "MatchRateOfRecognitionResults_TypeColor", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            
            AcWpfUtility.SetBindControl(ValueOfMatchRateOfRecognitionResults_SerialNumber, TextBlock.TextProperty, "MatchRateOfRecognitionResults_SerialNumber", System.Windows.Data.BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(ValueOfMatchRateOfRecognitionResults_SerialNumber, TextBlock.FontSizeProperty, "MiddleTitleFontSize", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(ValueOfMatchRateOfRecognitionResults_SerialNumber, TextBlock.ForegroundProperty, "MatchRateOfRecognitionResults_SerialNumberColor", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            
            // No format string is passed here, so the count appears exactly as the source property
            // renders it, just like the rates.
            AcWpfUtility.SetBindControl(ValueOfNumberOfRecognitionResults, TextBlock.TextProperty, "NumberOfRecognitionResults", System.Windows.Data.BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(ValueOfNumberOfRecognitionResults, TextBlock.FontSizeProperty, "MiddleTitleFontSize", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(ValueOfNumberOfRecognitionResults, TextBlock.ForegroundProperty, "NumberOfRecognitionResultsColor", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            
            // The data-loss value follows the same text, size and colour naming as the rows above.
            AcWpfUtility.SetBindControl(ValueOfDataLossRate, TextBlock.TextProperty, "DataLossRate", System.Windows.Data.BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(ValueOfDataLossRate, TextBlock.FontSizeProperty, "MiddleTitleFontSize", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(ValueOfDataLossRate, TextBlock.ForegroundProperty, "DataLossRateColor", System.Windows.Data.BindingMode.TwoWay, UpdateSourceTrigger.Default);
            
            // Last value cell; its colour path is MissingReceivedPacketColor.
            AcWpfUtility.SetBindControl(ValueOfMissingReceivedPacket, TextBlock.TextProperty, "MissingReceivedPacket", System.Windows.Data.BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(ValueOfMissingReceivedPacket, TextBlock.FontSizeProperty, "MiddleTitleFontSize", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(ValueOfMissingReceivedPacket, TextBlock.ForegroundProperty, "MissingReceivedPacketColor", System.Windows.Data.BindingMode.TwoWay, UpdateSourceTrigger.Default);
            
            // Advice text comes from the name plus Description, so each metric draws three strings
            // from the source: the caption under WordModel, the value at the root and this advice
            // text.
            AcWpfUtility.SetBindControl(AdviceOfAppropriateRateOfPixelsNumber, TextBlock.TextProperty, "AppropriateRateOfPixelsNumberDescription", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // Sharing MiddleTitleFontSize keeps the advice at the caption and value size.
            AcWpfUtility.SetBindControl(AdviceOfAppropriateRateOfPixelsNumber, TextBlock.FontSizeProperty, "MiddleTitleFontSize", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            
            AcWpfUtility.SetBindControl(AdviceOfAppropriateRateOfPlateTilt, TextBlock.TextProperty, "AppropriateRateOfPlateTiltDescription", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(AdviceOfAppropriateRateOfPlateTilt, TextBlock.FontSizeProperty, "MiddleTitleFontSize", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);

            AcWpfUtility.SetBindControl(AdviceOfAppropriateRateOfBrightnessDifference, TextBlock.TextProperty, "AppropriateRateOfBrightnessDifferenceDescription", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(AdviceOfAppropriateRateOfBrightnessDifference, TextBlock.FontSizeProperty, "MiddleTitleFontSize", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            
            AcWpfUtility.SetBindControl(AdviceOfInternalRatioOfDetectionArea, TextBlock.TextProperty, "InternalRatioOfDetectionAreaDescription", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(AdviceOfInternalRatioOfDetectionArea, TextBlock.FontSizeProperty, "MiddleTitleFontSize", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            
            // As with colour, the Description suffix is appended after the underscored part of the
            // name.
            AcWpfUtility.SetBindControl(AdviceOfMatchRateOfRecognitionResults_LandTransportBranch, TextBlock.TextProperty, "MatchRateOfRecognitionResults_LandTransportBranchDescription", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(AdviceOfMatchRateOfRecognitionResults_LandTransportBranch, TextBlock.FontSizeProperty, "MiddleTitleFontSize", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            
            AcWpfUtility.SetBindControl(AdviceOfMatchRateOfRecognitionResults_VehicleType, TextBlock.TextProperty, "MatchRateOfRecognitionResults_VehicleTypeDescription", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(AdviceOfMatchRateOfRecognitionResults_VehicleType, TextBlock.FontSizeProperty, "MiddleTitleFontSize", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            
            AcWpfUtility.SetBindControl(AdviceOfMatchRateOfRecognitionResults_Type, TextBlock.TextProperty, "MatchRateOfRecognitionResults_TypeDescription", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(AdviceOfMatchRateOfRecognitionResults_Type, TextBlock.FontSizeProperty, "MiddleTitleFontSize", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            
            // The serial-number advice reads
            // MatchRateOfRecognitionResults_SerialNumberDescription, paired with the value and
            // colour bindings above.
            AcWpfUtility.SetBindControl(AdviceOfMatchRateOfRecognitionResults_SerialNumber, TextBlock.TextProperty, "MatchRateOfRecognitionResults_SerialNumberDescription", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(AdviceOfMatchRateOfRecognitionResults_SerialNumber, TextBlock.FontSizeProperty, "MiddleTitleFontSize", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            
            AcWpfUtility.SetBindControl(AdviceOfNumberOfRecognitionResults, TextBlock.TextProperty, "NumberOfRecognitionResultsDescription", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(AdviceOfNumberOfRecognitionResults, TextBlock.FontSizeProperty, "MiddleTitleFontSize", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            
            AcWpfUtility.SetBindControl(AdviceOfDataLossRate, TextBlock.TextProperty, "DataLossRateDescription", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(AdviceOfDataLossRate, TextBlock.FontSizeProperty, "MiddleTitleFontSize", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            
            // Last advice row; it closes the eleven metric rows, each wired with eight bindings in
            // all.
            AcWpfUtility.SetBindControl(AdviceOfMissingReceivedPacket, TextBlock.TextProperty, "MissingReceivedPacketDescription", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(AdviceOfMissingReceivedPacket, TextBlock.FontSizeProperty, "MiddleTitleFontSize", System.Windows.Data.BindingMode.OneWay, UpdateSourceTrigger.Default);
            
            #region FullVehicleIDArea1_List
            // The first combo box takes its items from FullVehicleArea1ID; this call comes before
            // the selection binding so the list is in place when the selected value arrives, since
            // a ComboBox keeps a SelectedItem only if it is among its items.
            AcWpfUtility.SetBindControl(
                cmbFullVehicleIDArea1, 
                ItemsControl.ItemsSourceProperty, 
                "FullVehicleArea1ID",
                System.Windows.Data.BindingMode.TwoWay,
                System.Windows.Data.UpdateSourceTrigger.Default);

            // TwoWay lets a pick in the list be written back to Area1NumberSelected and a change
            // in the source move the selection; a source value missing from FullVehicleArea1ID
            // leaves the combo box with no selection.
            AcWpfUtility.SetBindControl(
                cmbFullVehicleIDArea1,
                ComboBox.SelectedItemProperty,
                "Area1NumberSelected",
                System.Windows.Data.BindingMode.TwoWay,
                System.Windows.Data.UpdateSourceTrigger.Default);
            #endregion

            #region FullVehicleIDArea2_List
            // The second area list mirrors the first; the source path is FullVehicleArea2ID while
            // the control is cmbFullVehicleIDArea2, with the words in a different order, which
            // matters when searching for either name.
            AcWpfUtility.SetBindControl(
                cmbFullVehicleIDArea2,
                ItemsControl.ItemsSourceProperty,
                "FullVehicleArea2ID",
                System.Windows.Data.BindingMode.TwoWay,
                System.Windows.Data.UpdateSourceTrigger.Default);
            
            // Area2NumberSelected is separate from the first area's selection, so the two combo
            // boxes can hold different choices; the same items-before-selection order applies
            // here.
            AcWpfUtility.SetBindControl(
                cmbFullVehicleIDArea2,
                ComboBox.SelectedItemProperty,
                "Area2NumberSelected",
                System.Windows.Data.BindingMode.TwoWay,
                System.Windows.Data.UpdateSourceTrigger.Default);
            #endregion
        }
        #endregion
    }
}

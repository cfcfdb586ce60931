/*
 * Backs a WPF settings dialog for plate diagnosis thresholds, display colours and related options.
 * Each setting is held as a bound string, and most have a matching Visibility flag. The host loads
 * stored values with SetItemData, which writes the backing fields by item ID and then builds three
 * opaque brushes from the red, green and blue channel strings. GetItemData reads the value
 * properties back into a new list. Labels come from the shared word table through the nested word
 * model, while margins and input limits are fixed once in the constructor. The three colour
 * commands each open a Windows Forms colour dialog, and the OK command calls ExecutOKCommand only
 * after CheckOptionValue passes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows.Media;
using System.Web;
using System.Windows.Forms;
using System.Windows.Resources;

using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcForms;
using Lorvolin.Bus.AdminConsole.AcFileIO;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// View model for the plate diagnosis settings dialog. SetItemData loads values and visibility
    /// flags by item ID, GetItemData returns the value items, and OK is allowed only when each Best
    /// threshold is not below its Better threshold.
    /// </summary>
    public class OptionNumberCatchViewModel : ViewModelBase
    {
        #region For UI-Layout
        /// <summary>
        /// These are the base dialog dimensions passed to SetViewWidth and SetViewHeight in the
        /// constructor.
        /// </summary>
        private readonly static int VIEWWIDTHBASE = 853;
        private readonly static int VIEWHEIGHTBASE = 630;

        private readonly static int COMBO_WIDHT_SMALL = 80;
        private readonly static int COMBO_WIDHT_BIG = 370;
        #endregion For UI-Layout

        #region model
        /// <summary>
        /// Holds the localized label texts for the dialog. Its properties do not notify on their
        /// own, so the owning view model raises WordModel after refilling them.
        /// </summary>
        public class
        WordModel_OptionNumberCatchView
        {
            /// <summary>
            /// Each label is written only by SetWord. A binding picks up the new text only after
            /// the owning view model raises WordModel, because these auto-properties have no
            /// notifying setter. Writing one of them directly from outside would change the stored
            /// text but leave the view showing the old label until the next WordModel notification.
            /// </summary>
            public string LvlPixelPositiveRateBestTitle { get; set; }
            public string LvlPixelPositiveRateBetterTitle { get; set; }
            public string LvlPlateTiltLimitTitle { get; set; }
            public string LvlPlateTiltLimitBestTitle { get; set; }
            public string LvlPlateTiltLimitBetterTitle { get; set; }
            public string LvlBrightnessDifferenceRatioBestTitle { get; set; }
            public string LvlBrightnessDifferenceRatioBetterTitle { get; set; }
            public string LvlDetectionAreaRateBestTitle { get; set; }
            public string LvlDetectionAreaRateBetterTitle { get; set; }
            public string LvlNumberOfRecognitionResultsBestTitle { get; set; }
            public string LvlNumberOfRecognitionResultsBetterTitle { get; set; }
            public string LvlRecognitionResultAgreementRateBestTitle { get; set; }
            public string LvlRecognitionResultAgreementRateBetterTitle { get; set; }
            public string LvlPlateWidthJudgmentConditionsTitle { get; set; }
            public string LvlPlateTiltJudgmentConditionsTitle { get; set; }
            public string LvlLuminanceDifferenceJudgmentConditionTitle { get; set; }
            public string LvlDetectionAreaRateHorizontalTitle { get; set; }
            public string LvlDetectionAreaRateVerticalTitle { get; set; }
            public string LvlLineTheTedianOfTheDetectionAreaStatesTitle { get; set; }
            public string LvlDataDeDetectedDisplayedStatesTitle { get; set; }
            public string LvlZoneADecisionIndexTitle { get; set; }
            public string LvlAllowableDataIntervalTitle { get; set; }
            public string LvlSavedProjectNameTitle { get; set; }
            public string LvlMaximumNumberatchDetectionTimeTitle { get; set; }
            public string LvlDataLossRateTitle { get; set; }
            public string LvlRateDescription { get; set; }
            public string LvlAngleRateDescription { get; set; }
            public string LvlAreaStatesDescription { get; set; }
            public string LvlResultStatusDescription { get; set; }
            public string LvlSavedProjectNameDescription { get; set; }
            public string LvlDetectionTimeDescription { get; set; }
            public string LvlColorAccomplishTitle { get; set; }
            public string LvlColorUnaccomplishTitle { get; set; }
            public string LvlBackgroundTitle { get; set; }
            public string LvlLineThicknessTitle { get; set; }
            public string LvlLineThicknessDescription { get; set; }
            public string LvlTransmittanceTitle { get; set; }
            public string LvlColorBlueDescription { get; set; }
            public string LvlColorRedDescription { get; set; }
            public string LvlColorWhiteDescription { get; set; }
            public string LvlDetectionAreaRateDescription { get; set; }

            /// <summary>
            /// Uses the common OK word number, not a plate-diagnosis entry, so its text matches any
            /// other place that looks up the same word number.
            /// </summary>
            public string BtnOk { get; set; }

            /// <summary>
            /// The tooltip text comes from a tree-view word entry rather than a plate-diagnosis
            /// one. It is refreshed together with the labels whenever SetWord runs.
            /// </summary>
            public string SaveSettingTooltip { get; set; }

            /// <summary>
            /// Fills every label from the shared word table. It must run again after the language
            /// changes, which the view model's SetWord does.
            /// </summary>
            public void SetWord()
            {
                // Each lookup casts a WordNoMenuCommon member to uint and passes it to GetWord. No
                // label depends on another, so the order of these assignments has no effect. None
                // of them notifies a binding by itself, which is why the outer SetWord raises
                // WordModel afterwards.
                this.LvlPixelPositiveRateBestTitle = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisPixelPositiveRateBest);
                this.LvlPixelPositiveRateBetterTitle = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisPixelPositiveRateBetter);
                this.LvlPlateTiltLimitTitle = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisPlateTiltLimit);
                this.LvlPlateTiltLimitBestTitle = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisPlateTiltLimitBest);
                this.LvlPlateTiltLimitBetterTitle = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisPlateTiltLimitBetter);
                this.LvlBrightnessDifferenceRatioBestTitle = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisBrightnessDifferenceRatioBest);
                this.LvlBrightnessDifferenceRatioBetterTitle = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisBrightnessDifferenceRatioBetter);
                this.LvlDetectionAreaRateBestTitle = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisDetectionAreaRateBest);
                this.LvlDetectionAreaRateBetterTitle = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisDetectionAreaRateBetter);
                this.LvlNumberOfRecognitionResultsBestTitle = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisNumberOfRecognitionResultsBest);
                this.LvlNumberOfRecognitionResultsBetterTitle = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisNumberOfRecognitionResultsBetter);
                this.LvlRecognitionResultAgreementRateBestTitle = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisRecognitionResultAgreementRateBest);
                this.LvlRecognitionResultAgreementRateBetterTitle = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisRecognitionResultAgreementRateBetter);
                this.LvlPlateWidthJudgmentConditionsTitle = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisPlateWidthJudgmentConditions);
                this.LvlPlateTiltJudgmentConditionsTitle = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisPlateTiltJudgmentConditions);
                this.LvlLuminanceDifferenceJudgmentConditionTitle = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisLuminanceDifferenceJudgmentCondition);
                this.LvlDetectionAreaRateHorizontalTitle = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisDetectionAreaRateHorizontal);
                this.LvlDetectionAreaRateVerticalTitle = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisDetectionAreaRateVertical);
                this.LvlLineTheTedianOfTheDetectionAreaStatesTitle = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisLineTheTedianOfTheDetectionAreaStates);
                this.LvlDataDeDetectedDisplayedStatesTitle = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisDataDeDetectedDisplayedStates);
                this.LvlZoneADecisionIndexTitle = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisZoneADecisionIndex);
                this.LvlAllowableDataIntervalTitle = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisAllowableDataInterval);
                this.LvlSavedProjectNameTitle = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisSavedProjectName);
                this.LvlMaximumNumberatchDetectionTimeTitle = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisMaximumNumberatchDetectionTime);
                this.LvlDataLossRateTitle = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisDataLossRate);
                this.LvlRateDescription = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisRateDescription);
                this.LvlAngleRateDescription = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.SetIpAddress_Input_range_label);
                this.LvlAreaStatesDescription = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisAreaStatesDescription);
                this.LvlResultStatusDescription = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisAreaStatesDescription);
                this.LvlSavedProjectNameDescription = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisSavedProjectNameDescription);
                this.LvlDetectionTimeDescription = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisDetectionTimeDescription);
                this.LvlColorAccomplishTitle = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisColorAccomplishTitle);
                this.LvlColorUnaccomplishTitle = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisColorUnaccomplishTitle);
                this.LvlBackgroundTitle = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisBackgroundTitle);
                this.LvlLineThicknessTitle = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisLineThicknessTitle);
                this.LvlColorBlueDescription = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisColorBlueDescription);
                this.LvlColorRedDescription = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisColorRedDescription);
                this.LvlColorWhiteDescription = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisColorWhiteDescription);
                this.LvlLineThicknessDescription = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisLineThicknessDescription);
                this.LvlDetectionAreaRateDescription = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisDetectionAreaRateDescription);
                this.LvlTransmittanceTitle = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.PlateDiagnosisTransmittanceTitle);
                this.BtnOk = SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.Common_ok);
                // This is the last text filled. When control returns to the outer SetWord, its
                // single RaisePropertyChanged for WordModel makes every binding on these labels
                // re-read them at once, so the dialog never shows a mix of old and new language.
                this.SaveSettingTooltip =
                    SharedInstance.Wording.GetWord((uint)WordNoMenuCommon.TreeViewTootipSaveSetting);
            }
        }

        #endregion

        #region contorol command
        /// <summary>
        /// OK
        /// </summary>
        public DelegateCommand OkCommand { get; private set; }
        /// <summary>
        /// The margin properties are plain auto-properties with no change notification. The view
        /// therefore sees only what SetMargin writes in the constructor, before any binding reads
        /// them, and assigning one later would not move its control. Each Thickness is a struct
        /// holding left, top, right and bottom in that order, so the values are copies and do not
        /// follow later changes to the base class spacing values.
        /// </summary>
        public System.Windows.Thickness Margin_pixelPositiveRateBestArea { get; set; }
        public System.Windows.Thickness Margin_pixelPositiveRateBestTitle { get; set; }
        public System.Windows.Thickness Margin_pixelPositiveRateBest { get; set; }
        public System.Windows.Thickness Margin_pixelPositiveRateBestDescription { get; set; }
        public System.Windows.Thickness Margin_pixelPositiveRateBetterArea { get; set; }
        public System.Windows.Thickness Margin_pixelPositiveRateBetterTitle { get; set; }
        public System.Windows.Thickness Margin_pixelPositiveRateBetter { get; set; }
        public System.Windows.Thickness Margin_pixelPositiveRateBetterDescription { get; set; }
        public System.Windows.Thickness Margin_plateTiltLimitArea { get; set; }
        public System.Windows.Thickness Margin_plateTiltLimitTitle { get; set; }
        public System.Windows.Thickness Margin_plateTiltLimit { get; set; }
        public System.Windows.Thickness Margin_plateTiltLimitDescription { get; set; }
        public System.Windows.Thickness Margin_plateTiltLimitBestArea { get; set; }
        public System.Windows.Thickness Margin_plateTiltLimitBestTitle { get; set; }
        public System.Windows.Thickness Margin_plateTiltLimitBest { get; set; }
        public System.Windows.Thickness Margin_plateTiltLimitBestDescription { get; set; }
        public System.Windows.Thickness Margin_plateTiltLimitBetterArea { get; set; }
        public System.Windows.Thickness Margin_plateTiltLimitBetterTitle { get; set; }
        public System.Windows.Thickness Margin_plateTiltLimitBetter { get; set; }
        public System.Windows.Thickness Margin_plateTiltLimitBetterDescription { get; set; }
        public System.Windows.Thickness Margin_brightnessDifferenceRatioBestArea { get; set; }
        public System.Windows.Thickness Margin_brightnessDifferenceRatioBestTitle { get; set; }
        public System.Windows.Thickness Margin_brightnessDifferenceRatioBest { get; set; }
        public System.Windows.Thickness Margin_brightnessDifferenceRatioBestDescription { get; set; }
        public System.Windows.Thickness Margin_brightnessDifferenceRatioBetterArea { get; set; }
        public System.Windows.Thickness Margin_brightnessDifferenceRatioBetterTitle { get; set; }
        public System.Windows.Thickness Margin_brightnessDifferenceRatioBetter { get; set; }
        public System.Windows.Thickness Margin_brightnessDifferenceRatioBetterDescription { get; set; }
        public System.Windows.Thickness Margin_detectionAreaRateBestArea { get; set; }
        public System.Windows.Thickness Margin_detectionAreaRateBestTitle { get; set; }
        public System.Windows.Thickness Margin_detectionAreaRateBest { get; set; }
        public System.Windows.Thickness Margin_detectionAreaRateBestDescription { get; set; }
        public System.Windows.Thickness Margin_detectionAreaRateBetterArea { get; set; }
        public System.Windows.Thickness Margin_detectionAreaRateBetterTitle { get; set; }
        public System.Windows.Thickness Margin_detectionAreaRateBetter { get; set; }
        public System.Windows.Thickness Margin_detectionAreaRateBetterDescription { get; set; }
        public System.Windows.Thickness Margin_numberOfRecognitionResultsBestArea { get; set; }
        public System.Windows.Thickness Margin_numberOfRecognitionResultsBestTitle { get; set; }
        public System.Windows.Thickness Margin_numberOfRecognitionResultsBest { get; set; }
        public System.Windows.Thickness Margin_numberOfRecognitionResultsBestDescription { get; set; }
        public System.Windows.Thickness Margin_numberOfRecognitionResultsBetterArea { get; set; }
        public System.Windows.Thickness Margin_numberOfRecognitionResultsBetterTitle { get; set; }
        public System.Windows.Thickness Margin_numberOfRecognitionResultsBetter { get; set; }
        public System.Windows.Thickness Margin_numberOfRecognitionResultsBetterDescription { get; set; }
        public System.Windows.Thickness Margin_recognitionResultAgreementRateBestArea { get; set; }
        public System.Windows.Thickness Margin_recognitionResultAgreementRateBestTitle { get; set; }
        public System.Windows.Thickness Margin_recognitionResultAgreementRateBest { get; set; }
        public System.Windows.Thickness Margin_recognitionResultAgreementRateBestDescription { get; set; }
        public System.Windows.Thickness Margin_recognitionResultAgreementRateBetterArea { get; set; }
        public System.Windows.Thickness Margin_recognitionResultAgreementRateBetterTitle { get; set; }
        public System.Windows.Thickness Margin_recognitionResultAgreementRateBetter { get; set; }
        public System.Windows.Thickness Margin_recognitionResultAgreementRateBetterDescription { get; set; }
        /// <summary>
        /// The three judgment-condition groups, plate width, plate tilt and luminance difference,
        /// have area, title and value margins but no description margin. A layout change for them
        /// therefore touches three properties each, not four.
        /// </summary>
        public System.Windows.Thickness Margin_plateWidthJudgmentConditionsArea { get; set; }
        public System.Windows.Thickness Margin_plateWidthJudgmentConditionsTitle { get; set; }
        public System.Windows.Thickness Margin_plateWidthJudgmentConditions { get; set; }
        public System.Windows.Thickness Margin_plateTiltJudgmentConditionsArea { get; set; }
        public System.Windows.Thickness Margin_plateTiltJudgmentConditionsTitle { get; set; }
        public System.Windows.Thickness Margin_plateTiltJudgmentConditions { get; set; }
        public System.Windows.Thickness Margin_luminanceDifferenceJudgmentConditionArea { get; set; }
        public System.Windows.Thickness Margin_luminanceDifferenceJudgmentConditionTitle { get; set; }
        public System.Windows.Thickness Margin_luminanceDifferenceJudgmentCondition { get; set; }
        public System.Windows.Thickness Margin_detectionAreaRateHorizontalArea { get; set; }
        public System.Windows.Thickness Margin_detectionAreaRateHorizontalTitle { get; set; }
        public System.Windows.Thickness Margin_detectionAreaRateHorizontal { get; set; }
        public System.Windows.Thickness Margin_detectionAreaRateHorizontalDescription { get; set; }

        /// <summary>
        /// The vertical detection-area entry has area, title and value margins only. The horizontal
        /// entry just above also has a description margin.
        /// </summary>
        public System.Windows.Thickness Margin_detectionAreaRateVerticalArea { get; set; }
        public System.Windows.Thickness Margin_detectionAreaRateVerticalTitle { get; set; }
        public System.Windows.Thickness Margin_detectionAreaRateVertical { get; set; }
        public System.Windows.Thickness Margin_lineTheTedianOfTheDetectionAreaStatesArea { get; set; }
        public System.Windows.Thickness Margin_lineTheTedianOfTheDetectionAreaStatesTitle { get; set; }
        public System.Windows.Thickness Margin_lineTheTedianOfTheDetectionAreaStates { get; set; }
        public System.Windows.Thickness Margin_lineTheTedianOfTheDetectionAreaStatesDescription { get; set; }
        public System.Windows.Thickness Margin_dataDeDetectedDisplayedStatesArea { get; set; }
        public System.Windows.Thickness Margin_dataDeDetectedDisplayedStatesTitle { get; set; }
        public System.Windows.Thickness Margin_dataDeDetectedDisplayedStates { get; set; }
        public System.Windows.Thickness Margin_dataDeDetectedDisplayedStatesDescription { get; set; }
        public System.Windows.Thickness Margin_savedProjectNameArea { get; set; }
        public System.Windows.Thickness Margin_savedProjectNameTitle { get; set; }
        public System.Windows.Thickness Margin_savedProjectName { get; set; }
        public System.Windows.Thickness Margin_savedProjectNameDescription { get; set; }
        public System.Windows.Thickness Margin_maximumNumberatchDetectionTimeArea { get; set; }
        public System.Windows.Thickness Margin_maximumNumberatchDetectionTimeTitle { get; set; }
        public System.Windows.Thickness Margin_maximumNumberatchDetectionTime { get; set; }
        public System.Windows.Thickness Margin_maximumNumberatchDetectionTimeDescription { get; set; }
        public System.Windows.Thickness Margin_dataLossRateArea { get; set; }
        public System.Windows.Thickness Margin_dataLossRateTitle { get; set; }
        public System.Windows.Thickness Margin_dataLossRate { get; set; }
        public System.Windows.Thickness Margin_dataLossRateDescription { get; set; }
        /// <summary>
        /// The accomplish colour, unaccomplish colour and background groups have no description
        /// margin. The line thickness and transmittance groups below do have one.
        /// </summary>
        public System.Windows.Thickness Margin_colorAccomplishArea { get; set; }
        public System.Windows.Thickness Margin_colorAccomplishTitle { get; set; }
        public System.Windows.Thickness Margin_colorAccomplish { get; set; }
        public System.Windows.Thickness Margin_colorUnaccomplishArea { get; set; }
        public System.Windows.Thickness Margin_colorUnaccomplishTitle { get; set; }
        public System.Windows.Thickness Margin_colorUnaccomplish { get; set; }
        public System.Windows.Thickness Margin_backgroundArea { get; set; }
        public System.Windows.Thickness Margin_backgroundTitle { get; set; }
        public System.Windows.Thickness Margin_background { get; set; }
        public System.Windows.Thickness Margin_lineThicknessArea { get; set; }
        public System.Windows.Thickness Margin_lineThicknessTitle { get; set; }
        public System.Windows.Thickness Margin_lineThickness { get; set; }
        public System.Windows.Thickness Margin_lineThicknessDescription { get; set; }
        public System.Windows.Thickness Margin_transmittanceArea { get; set; }
        public System.Windows.Thickness Margin_transmittanceTitle { get; set; }
        public System.Windows.Thickness Margin_transmittance { get; set; }
        public System.Windows.Thickness Margin_transmittanceDescription { get; set; }
        // OK
        public System.Windows.Thickness Margin_btnOK { get; set; }

        /// <summary>
        /// These command getters are public but the setters are private, so only this class can
        /// assign the commands. The constructor sets each one once, and each runs a colour picker
        /// that writes its own brush and three channel strings.
        /// </summary>
        public DelegateCommand AccomplishColorCheckCommand { get; private set; }
        public DelegateCommand UnaccomplishColorCheckCommand { get; private set; }
        public DelegateCommand BackgroundColorCheckCommand { get; private set; }

        /// <summary>
        /// Set once in the constructor and refilled, not replaced, by SetWord.
        /// </summary>
        WordModel_OptionNumberCatchView _wordModel = null;
        string _hyperLinkUri;
        /// <summary>
        /// Backs MiddleTitleFontSize. The constructor fills it through the property from the
        /// inherited FontSize16px value, so the setter's notification runs even at construction.
        /// </summary>
        double _middleTitleFontSize;
        /// <summary>
        /// The value fields hold text exactly as received from the item data or entered in the
        /// dialog. Nothing in this class trims or converts them, apart from the six Best and Better
        /// pairs that CheckOptionValue parses when OK is pressed and the nine colour channels
        /// parsed in SetItemData.
        /// </summary>
        string _pixelPositiveRateBest;
        string _pixelPositiveRateBetter;
        /// <summary>
        /// This single tilt limit is not part of any Best and Better pair, so CheckOptionValue
        /// never parses it. Any text stored here is loaded and sent back unchanged.
        /// </summary>
        string _plateTiltLimit;
        string _plateTiltLimitBest;
        string _plateTiltLimitBetter;
        string _brightnessDifferenceRatioBest;
        string _brightnessDifferenceRatioBetter;
        string _detectionAreaRateBest;
        string _detectionAreaRateBetter;
        string _numberOfRecognitionResultsBest;
        string _numberOfRecognitionResultsBetter;
        string _recognitionResultAgreementRateBest;
        string _recognitionResultAgreementRateBetter;
        /// <summary>
        /// The judgment-condition strings are stored and returned without any check in this class.
        /// A value that is not a number does not stop either SetItemData or the OK command.
        /// </summary>
        string _plateWidthJudgmentConditions;
        string _plateTiltJudgmentConditions;
        string _luminanceDifferenceJudgmentCondition;
        string _detectionAreaRateHorizontal;
        string _detectionAreaRateVertical;
        string _lineTheTedianOfTheDetectionAreaStates;
        string _dataDeDetectedDisplayedStates;
        /// <summary>
        /// The project name is free text. It is never parsed here, so any string that SetItemData
        /// receives is kept and sent back by GetItemData as is.
        /// </summary>
        string _savedProjectName;
        string _maximumNumberatchDetectionTime;
        string _dataLossRate;
        /// <summary>
        /// Colour channels are held as decimal strings from 0 to 255. They must parse as integers
        /// when SetItemData builds the brushes.
        /// </summary>
        string _colorAccomplishR;
        string _colorAccomplishG;
        string _colorAccomplishB;
        string _colorUnaccomplishR;
        string _colorUnaccomplishG;
        string _colorUnaccomplishB;
        string _backgroundR;
        string _backgroundG;
        string _backgroundB;
        /// <summary>
        /// Line thickness and transmittance are kept as strings like the colour channels, but no
        /// brush or other value is built from them. A non-numeric value here only reaches whatever
        /// reads the item data later.
        /// </summary>
        string _lineThickness;
        string _transmittance;
        /// <summary>
        /// Each input limit is created once in the constructor from its own view item ID and is
        /// never rebuilt by SetItemData. The matching properties raise PropertyChanged, so a limit
        /// assigned later would still reach any binding.
        /// </summary>
        InputLimitSettings _optionNumberCatchRateInputLimit;
        InputLimitSettings _optionNumberCatchAreaRateInputLimit;
        InputLimitSettings _optionNumberCatchBoolInputLimit;
        InputLimitSettings _optionNumberCatchProjectNameInputLimit;
        InputLimitSettings _optionNumberCatchMaximumNumberatchDetectionTimeInputLimit;
        InputLimitSettings _optionNumberCatchColorInputLimit;
        InputLimitSettings _optionNumberCatchLineThicknessInputLimit;
        InputLimitSettings _optionNumberCatchLineAngleInputLimit;
        InputLimitSettings _optionNumberCatchPlateWidthInputLimit;
        InputLimitSettings _optionNumberCatchPlateTiltInputLimit;
        double _setViewHeight;

        /// <summary>
        /// Any visibility not sent in the data keeps the default value, Visible.
        /// </summary>
        System.Windows.Visibility _isPixelPositiveRateBestShow;
        System.Windows.Visibility _isPixelPositiveRateBetterShow;
        System.Windows.Visibility _isPlateTiltLimitShow;
        System.Windows.Visibility _isPlateTiltLimitBestShow;
        System.Windows.Visibility _isPlateTiltLimitBetterShow;
        System.Windows.Visibility _isBrightnessDifferenceRatioBestShow;
        System.Windows.Visibility _isBrightnessDifferenceRatioBetterShow;
        System.Windows.Visibility _isDetectionAreaRateBestShow;
        System.Windows.Visibility _isDetectionAreaRateBetterShow;
        System.Windows.Visibility _isNumberOfRecognitionResultsBestShow;
        System.Windows.Visibility _isNumberOfRecognitionResultsBetterShow;
        System.Windows.Visibility _isRecognitionResultAgreementRateBestShow;
        System.Windows.Visibility _isRecognitionResultAgreementRateBetterShow;
        System.Windows.Visibility _isPlateWidthJudgmentConditionsShow;
        System.Windows.Visibility _isPlateTiltJudgmentConditionsShow;
        System.Windows.Visibility _isLuminanceDifferenceJudgmentConditionShow;
        System.Windows.Visibility _isDetectionAreaRateShow;
        System.Windows.Visibility _isLineTheTedianOfTheDetectionAreaStatesShow;
        System.Windows.Visibility _isDataDeDetectedDisplayedStatesShow;
        System.Windows.Visibility _isSavedProjectNameShow;
        System.Windows.Visibility _isMaximumNumberatchDetectionTimeShow;
        System.Windows.Visibility _isDataLossRateShow;
        /// <summary>
        /// Each of the nine colour channels has its own visibility flag, loaded from the odd ID
        /// just after the channel's value ID. One channel can therefore be collapsed while the
        /// other two stay visible.
        /// </summary>
        System.Windows.Visibility _isPlatePositionViewColorAccomplishRShow;
        System.Windows.Visibility _isPlatePositionViewColorAccomplishGShow;
        System.Windows.Visibility _isPlatePositionViewColorAccomplishBShow;
        System.Windows.Visibility _isPlatePositionViewColorUnaccomplishRShow;
        System.Windows.Visibility _isPlatePositionViewColorUnaccomplishGShow;
        System.Windows.Visibility _isPlatePositionViewColorUnaccomplishBShow;
        System.Windows.Visibility _isPlatePositionViewBackgroundRShow;
        System.Windows.Visibility _isPlatePositionViewBackgroundGShow;
        System.Windows.Visibility _isPlatePositionViewBackgroundBShow;
        System.Windows.Visibility _isPlatePositionViewLineThicknessShow;
        System.Windows.Visibility _isPlatePositionViewTransmittanceShow;

        /// <summary>
        /// These brushes are rebuilt from the channel strings on load, and replaced whole when a
        /// colour is picked.
        /// </summary>
        SolidColorBrush _accomplishColor;
        SolidColorBrush _unaccomplishColor;
        SolidColorBrush _backgroundColor;

        #endregion contorol command


        #region binding param
        /// <summary>
        /// Replacing the model through this setter would not notify bindings. The only notification
        /// the labels ever get is the explicit RaisePropertyChanged("WordModel") in SetWord, raised
        /// after the existing instance has been refilled.
        /// </summary>
        public WordModel_OptionNumberCatchView WordModel
        {
            get { return _wordModel; }
            set { _wordModel = value; }
        }

        /// <summary>
        /// Raises its own name when set, so a bound target refreshes at once. The value is stored
        /// as given, with no check or conversion.
        /// </summary>
        public string HyperLinkUri
        {
            get
            {
                return this._hyperLinkUri;
            }
            set
            {
                this._hyperLinkUri = value;
                RaisePropertyChanged("HyperLinkUri");
            }
        }

        /// <summary>
        /// Set once in the constructor to the inherited 16px size. Because the setter notifies,
        /// assigning a new size later makes bound text re-read it.
        /// </summary>
        public double MiddleTitleFontSize
        {
            get { return _middleTitleFontSize; }
            set
            {
                _middleTitleFontSize = value;
                RaisePropertyChanged("MiddleTitleFontSize");
            }
        }

        /// <summary>
        /// Each value setter raises the property's own name as a string literal. If a property is
        /// renamed, the literal must change with it, or bindings stop refreshing. SetItemData skips
        /// these setters by writing the fields directly, so loaded values arrive without
        /// notifications.
        /// </summary>
        public string PixelPositiveRateBest
        {
            get { return _pixelPositiveRateBest; }
            set {
                _pixelPositiveRateBest = value;
                RaisePropertyChanged("PixelPositiveRateBest");
            }
        }
        public string PixelPositiveRateBetter
        {
            get { return _pixelPositiveRateBetter; }
            set {
                _pixelPositiveRateBetter = value;
                RaisePropertyChanged("PixelPositiveRateBetter");
            }
        }
        /// <summary>
        /// Stored and sent back under ID10050. Unlike the Best and Better tilt values, this one
        /// takes part in no comparison.
        /// </summary>
        public string PlateTiltLimit
        {
            get { return _plateTiltLimit; }
            set {
                _plateTiltLimit = value;
                RaisePropertyChanged("PlateTiltLimit");
            }
        }
        /// <summary>
        /// Paired with PlateTiltLimitBetter in CheckOptionValue. OK is refused while this value,
        /// parsed as an integer, is lower than the Better value; for example, "10" against "15"
        /// blocks OK, while "15" against "15" passes.
        /// </summary>
        public string PlateTiltLimitBest
        {
            get { return _plateTiltLimitBest; }
            set {
                _plateTiltLimitBest = value;
                RaisePropertyChanged("PlateTiltLimitBest");
            }
        }
        public string PlateTiltLimitBetter
        {
            get { return _plateTiltLimitBetter; }
            set {
                _plateTiltLimitBetter = value;
                RaisePropertyChanged("PlateTiltLimitBetter");
            }
        }
        /// <summary>
        /// The brightness difference ratio is the third pair checked on OK, after the pixel
        /// positive rate and tilt pairs. It is parsed only if the two earlier pairs pass.
        /// </summary>
        public string BrightnessDifferenceRatioBest
        {
            get { return _brightnessDifferenceRatioBest; }
            set {
                _brightnessDifferenceRatioBest = value;
                RaisePropertyChanged("BrightnessDifferenceRatioBest");
            }
        }
        public string BrightnessDifferenceRatioBetter
        {
            get { return _brightnessDifferenceRatioBetter; }
            set {
                _brightnessDifferenceRatioBetter = value;
                RaisePropertyChanged("BrightnessDifferenceRatioBetter");
            }
        }
        public string DetectionAreaRateBest
        {
            get { return _detectionAreaRateBest; }
            set {
                _detectionAreaRateBest = value;
                RaisePropertyChanged("DetectionAreaRateBest");
            }
        }
        public string DetectionAreaRateBetter
        {
            get { return _detectionAreaRateBetter; }
            set {
                _detectionAreaRateBetter = value;
                RaisePropertyChanged("DetectionAreaRateBetter");
            }
        }
        /// <summary>
        /// Compared on OK with NumberOfRecognitionResultsBetter. Both must be whole-number strings
        /// within the Int32 range, or the conversion throws before the comparison is made.
        /// </summary>
        public string NumberOfRecognitionResultsBest
        {
            get { return _numberOfRecognitionResultsBest; }
            set {
                _numberOfRecognitionResultsBest = value;
                RaisePropertyChanged("NumberOfRecognitionResultsBest");
            }
        }
        public string NumberOfRecognitionResultsBetter
        {
            get { return _numberOfRecognitionResultsBetter; }
            set {
                _numberOfRecognitionResultsBetter = value;
                RaisePropertyChanged("NumberOfRecognitionResultsBetter");
            }
        }
        /// <summary>
        /// The recognition agreement rate pair is the last one CheckOptionValue tests. It is
        /// reached only when all five earlier pairs have Best at least equal to Better.
        /// </summary>
        public string RecognitionResultAgreementRateBest
        {
            get { return _recognitionResultAgreementRateBest; }
            set {
                _recognitionResultAgreementRateBest = value;
                RaisePropertyChanged("RecognitionResultAgreementRateBest");
            }
        }
        public string RecognitionResultAgreementRateBetter
        {
            get { return _recognitionResultAgreementRateBetter; }
            set {
                _recognitionResultAgreementRateBetter = value;
                RaisePropertyChanged("RecognitionResultAgreementRateBetter");
            }
        }
        /// <summary>
        /// Sent back under ID10072 exactly as stored. No pair check or range check applies to it in
        /// this class.
        /// </summary>
        public string PlateWidthJudgmentConditions
        {
            get { return _plateWidthJudgmentConditions; }
            set {
                _plateWidthJudgmentConditions = value;
                RaisePropertyChanged("PlateWidthJudgmentConditions");
            }
        }
        public string PlateTiltJudgmentConditions
        {
            get { return _plateTiltJudgmentConditions; }
            set {
                _plateTiltJudgmentConditions = value;
                RaisePropertyChanged("PlateTiltJudgmentConditions");
            }
        }
        public string LuminanceDifferenceJudgmentCondition
        {
            get { return _luminanceDifferenceJudgmentCondition; }
            set {
                _luminanceDifferenceJudgmentCondition = value;
                RaisePropertyChanged("LuminanceDifferenceJudgmentCondition");
            }
        }

        /// <summary>
        /// Loaded from ID10078 and returned under the same ID. Its display is governed by the
        /// shared detection-area flag, IsDetectionAreaRateShow.
        /// </summary>
        public string DetectionAreaRateHorizontal
        {
            get { return _detectionAreaRateHorizontal; }
            set {
                _detectionAreaRateHorizontal = value;
                RaisePropertyChanged("DetectionAreaRateHorizontal");
            }
        }

        public string DetectionAreaRateVertical
        {
            get { return _detectionAreaRateVertical; }
            set
            {
                _detectionAreaRateVertical = value;
                RaisePropertyChanged("DetectionAreaRateVertical");
            }
        }

        public string LineTheTedianOfTheDetectionAreaStates
        {
            get { return _lineTheTedianOfTheDetectionAreaStates; }
            set {
                _lineTheTedianOfTheDetectionAreaStates = value;
                RaisePropertyChanged("LineTheTedianOfTheDetectionAreaStates");
            }
        }
        public string DataDeDetectedDisplayedStates
        {
            get { return _dataDeDetectedDisplayedStates; }
            set {
                _dataDeDetectedDisplayedStates = value;
                RaisePropertyChanged("DataDeDetectedDisplayedStates");
            }
        }

        /// <summary>
        /// Returned by GetItemData as is. If ID10084 never arrived and the user typed nothing, the
        /// value sent back is null.
        /// </summary>
        public string SavedProjectName
        {
            get { return _savedProjectName; }
            set
            {
                _savedProjectName = value;
                RaisePropertyChanged("SavedProjectName");
            }
        }

        public string MaximumNumberatchDetectionTime
        {
            get { return _maximumNumberatchDetectionTime; }
            set {
                _maximumNumberatchDetectionTime = value;
                RaisePropertyChanged("MaximumNumberatchDetectionTime");
            }
        }
        public string DataLossRate
        {
            get { return _dataLossRate; }
            set {
                _dataLossRate = value;
                RaisePropertyChanged("DataLossRate");
            }
        }
        /// <summary>
        /// Written through this setter by AccomplishColorCheck, so picking a colour refreshes the
        /// bound channel text. SetItemData writes the field instead, so a load raises no
        /// notification for it.
        /// </summary>
        public string ColorAccomplishR
        {
            get { return _colorAccomplishR; }
            set {
                _colorAccomplishR = value;
                RaisePropertyChanged("ColorAccomplishR");
            }
        }
        public string ColorAccomplishG
        {
            get { return _colorAccomplishG; }
            set {
                _colorAccomplishG = value;
                RaisePropertyChanged("ColorAccomplishG");
            }
        }
        public string ColorAccomplishB
        {
            get { return _colorAccomplishB; }
            set {
                _colorAccomplishB = value;
                RaisePropertyChanged("ColorAccomplishB");
            }
        }
        /// <summary>
        /// Written through its setter by UnaccomplishColorCheck. It must hold an integer from 0 to
        /// 255 when SetItemData next runs, or the brush build throws.
        /// </summary>
        public string ColorUnaccomplishR
        {
            get { return _colorUnaccomplishR; }
            set {
                _colorUnaccomplishR = value;
                RaisePropertyChanged("ColorUnaccomplishR");
            }
        }
        public string ColorUnaccomplishG
        {
            get { return _colorUnaccomplishG; }
            set {
                _colorUnaccomplishG = value;
                RaisePropertyChanged("ColorUnaccomplishG");
            }
        }
        public string ColorUnaccomplishB
        {
            get { return _colorUnaccomplishB; }
            set {
                _colorUnaccomplishB = value;
                RaisePropertyChanged("ColorUnaccomplishB");
            }
        }
        /// <summary>
        /// The background channels follow the same rule as the other two colours. They are written
        /// by BackgroundColorCheck through the setters, and by SetItemData through the fields.
        /// </summary>
        public string BackgroundR
        {
            get { return _backgroundR; }
            set {
                _backgroundR = value;
                RaisePropertyChanged("BackgroundR");
            }
        }
        public string BackgroundG
        {
            get { return _backgroundG; }
            set {
                _backgroundG = value;
                RaisePropertyChanged("BackgroundG");
            }
        }
        public string BackgroundB
        {
            get { return _backgroundB; }
            set {
                _backgroundB = value;
                RaisePropertyChanged("BackgroundB");
            }
        }
        /// <summary>
        /// Never parsed in this class. Whatever text is here is sent back under ID10108.
        /// </summary>
        public string LineThickness
        {
            get { return _lineThickness; }
            set {
                _lineThickness = value;
                RaisePropertyChanged("LineThickness");
            }
        }
        /// <summary>
        /// Sent back under ID10110 as the last value item. Like line thickness, it is not parsed
        /// here.
        /// </summary>
        public string Transmittance
        {
            get { return _transmittance; }
            set {
                _transmittance = value;
                RaisePropertyChanged("Transmittance");
            }
        }


        /// <summary>
        /// Assigned once in the constructor. Like the value properties, the setter raises its own
        /// name, so assigning a different limit later reaches any binding that uses it.
        /// </summary>
        public InputLimitSettings OptionNumberCatchRateInputLimit
        {
            get
            {
                return _optionNumberCatchRateInputLimit;
            }
            set
            {
                _optionNumberCatchRateInputLimit = value;
                RaisePropertyChanged("OptionNumberCatchRateInputLimit");
            }
        }
        public InputLimitSettings OptionNumberCatchAreaRateInputLimit
        {
            get
            {
                return _optionNumberCatchAreaRateInputLimit;
            }
            set
            {
                _optionNumberCatchAreaRateInputLimit = value;
                RaisePropertyChanged("OptionNumberCatchAreaRateInputLimit");
            }
        }
        public InputLimitSettings OptionNumberCatchBoolInputLimit
        {
            get
            {
                return _optionNumberCatchBoolInputLimit;
            }
            set
            {
                _optionNumberCatchBoolInputLimit = value;
                RaisePropertyChanged("OptionNumberCatchBoolInputLimit");
            }
        }
        public InputLimitSettings OptionNumberCatchProjectNameInputLimit
        {
            get
            {
                return _optionNumberCatchProjectNameInputLimit;
            }
            set
            {
                _optionNumberCatchProjectNameInputLimit = value;
                RaisePropertyChanged("OptionNumberCatchProjectNameInputLimit");
            }
        }
        public InputLimitSettings OptionNumberCatchMaximumNumberatchDetectionTimeInputLimit
        {
            get
            {
                return _optionNumberCatchMaximumNumberatchDetectionTimeInputLimit;
            }
            set
            {
                _optionNumberCatchMaximumNumberatchDetectionTimeInputLimit = value;
                RaisePropertyChanged("OptionNumberCatchMaximumNumberatchDetectionTimeInputLimit");
            }
        }
        public InputLimitSettings OptionNumberCatchColorInputLimit
        {
            get
            {
                return _optionNumberCatchColorInputLimit;
            }
            set
            {
                _optionNumberCatchColorInputLimit = value;
                RaisePropertyChanged("OptionNumberCatchColorInputLimit");
            }
        }
        public InputLimitSettings OptionNumberCatchLineThicknessInputLimit
        {
            get
            {
                return _optionNumberCatchLineThicknessInputLimit;
            }
            set
            {
                _optionNumberCatchLineThicknessInputLimit = value;
                RaisePropertyChanged("OptionNumberCatchLineThicknessInputLimit");
            }
        }
        public InputLimitSettings OptionNumberCatchLineAngleInputLimit
        {
            get
            {
                return _optionNumberCatchLineAngleInputLimit;
            }
            set
            {
                _optionNumberCatchLineAngleInputLimit = value;
                RaisePropertyChanged("OptionNumberCatchLineAngleInputLimit");
            }
        }
        public InputLimitSettings OptionNumberCatchPlateWidthInputLimit
        {
            get
            {
                return _optionNumberCatchPlateWidthInputLimit;
            }
            set
            {
                _optionNumberCatchPlateWidthInputLimit = value;
                RaisePropertyChanged("OptionNumberCatchPlateWidthInputLimit");
            }
        }
        /// <summary>
        /// The plate tilt limit is the last of the ten input limit properties. All ten are assigned
        /// in the constructor before the commands are created.
        /// </summary>
        public InputLimitSettings OptionNumberCatchPlateTiltInputLimit
        {
            get
            {
                return _optionNumberCatchPlateTiltInputLimit;
            }
            set
            {
                _optionNumberCatchPlateTiltInputLimit = value;
                RaisePropertyChanged("OptionNumberCatchPlateTiltInputLimit");
            }
        }
        /// <summary>
        /// Unlike the other properties, this setter does not raise PropertyChanged.
        /// </summary>
        public double SetViewHeightVal
        {
            get
            {
                return _setViewHeight;
            }
            set
            {
                _setViewHeight = value;
            }
        }

        /// <summary>
        /// Visible unless the ID10047 item held exactly "A". Because SetItemData writes the field,
        /// this getter returns the loaded value, but no notification announces the change to a view
        /// that is already bound.
        /// </summary>
        public System.Windows.Visibility IsPixelPositiveRateBestShow
        {
            get
            {
                return _isPixelPositiveRateBestShow;
            }
            set
            {
                _isPixelPositiveRateBestShow = value;
                RaisePropertyChanged("IsPixelPositiveRateBestShow");
            }
        }
        public System.Windows.Visibility IsPixelPositiveRateBetterShow
        {
            get
            {
                return _isPixelPositiveRateBetterShow;
            }
            set
            {
                _isPixelPositiveRateBetterShow = value;
                RaisePropertyChanged("IsPixelPositiveRateBetterShow");
            }
        }
        public System.Windows.Visibility IsPlateTiltLimitShow
        {
            get
            {
                return _isPlateTiltLimitShow;
            }
            set
            {
                _isPlateTiltLimitShow = value;
                RaisePropertyChanged("IsPlateTiltLimitShow");
            }
        }
        public System.Windows.Visibility IsPlateTiltLimitBestShow
        {
            get
            {
                return _isPlateTiltLimitBestShow;
            }
            set
            {
                _isPlateTiltLimitBestShow = value;
                RaisePropertyChanged("IsPlateTiltLimitBestShow");
            }
        }
        public System.Windows.Visibility IsPlateTiltLimitBetterShow
        {
            get
            {
                return _isPlateTiltLimitBetterShow;
            }
            set
            {
                _isPlateTiltLimitBetterShow = value;
                RaisePropertyChanged("IsPlateTiltLimitBetterShow");
            }
        }
        public System.Windows.Visibility IsBrightnessDifferenceRatioBestShow
        {
            get
            {
                return _isBrightnessDifferenceRatioBestShow;
            }
            set
            {
                _isBrightnessDifferenceRatioBestShow = value;
                RaisePropertyChanged("IsBrightnessDifferenceRatioBestShow");
            }
        }
        public System.Windows.Visibility IsBrightnessDifferenceRatioBetterShow
        {
            get
            {
                return _isBrightnessDifferenceRatioBetterShow;
            }
            set
            {
                _isBrightnessDifferenceRatioBetterShow = value;
                RaisePropertyChanged("IsBrightnessDifferenceRatioBetterShow");
            }
        }
        public System.Windows.Visibility IsDetectionAreaRateBestShow
        {
            get
            {
                return _isDetectionAreaRateBestShow;
            }
            set
            {
                _isDetectionAreaRateBestShow = value;
                RaisePropertyChanged("IsDetectionAreaRateBestShow");
            }
        }
        public System.Windows.Visibility IsDetectionAreaRateBetterShow
        {
            get
            {
                return _isDetectionAreaRateBetterShow;
            }
            set
            {
                _isDetectionAreaRateBetterShow = value;
                RaisePropertyChanged("IsDetectionAreaRateBetterShow");
            }
        }
        public System.Windows.Visibility IsNumberOfRecognitionResultsBestShow
        {
            get
            {
                return _isNumberOfRecognitionResultsBestShow;
            }
            set
            {
                _isNumberOfRecognitionResultsBestShow = value;
                RaisePropertyChanged("IsNumberOfRecognitionResultsBestShow");
            }
        }
        public System.Windows.Visibility IsNumberOfRecognitionResultsBetterShow
        {
            get
            {
                return _isNumberOfRecognitionResultsBetterShow;
            }
            set
            {
                _isNumberOfRecognitionResultsBetterShow = value;
                RaisePropertyChanged("IsNumberOfRecognitionResultsBetterShow");
            }
        }
        public System.Windows.Visibility IsRecognitionResultAgreementRateBestShow
        {
            get
            {
                return _isRecognitionResultAgreementRateBestShow;
            }
            set
            {
                _isRecognitionResultAgreementRateBestShow = value;
                RaisePropertyChanged("IsRecognitionResultAgreementRateBestShow");
            }
        }
        public System.Windows.Visibility IsRecognitionResultAgreementRateBetterShow
        {
            get
            {
                return _isRecognitionResultAgreementRateBetterShow;
            }
            set
            {
                _isRecognitionResultAgreementRateBetterShow = value;
                RaisePropertyChanged("IsRecognitionResultAgreementRateBetterShow");
            }
        }
        public System.Windows.Visibility IsPlateWidthJudgmentConditionsShow
        {
            get
            {
                return _isPlateWidthJudgmentConditionsShow;
            }
            set
            {
                _isPlateWidthJudgmentConditionsShow = value;
                RaisePropertyChanged("IsPlateWidthJudgmentConditionsShow");
            }
        }
        public System.Windows.Visibility IsPlateTiltJudgmentConditionsShow
        {
            get
            {
                return _isPlateTiltJudgmentConditionsShow;
            }
            set
            {
                _isPlateTiltJudgmentConditionsShow = value;
                RaisePropertyChanged("IsPlateTiltJudgmentConditionsShow");
            }
        }
        public System.Windows.Visibility IsLuminanceDifferenceJudgmentConditionShow
        {
            get
            {
                return _isLuminanceDifferenceJudgmentConditionShow;
            }
            set
            {
                _isLuminanceDifferenceJudgmentConditionShow = value;
                RaisePropertyChanged("IsLuminanceDifferenceJudgmentConditionShow");
            }
        }
        public System.Windows.Visibility IsDetectionAreaRateShow
        {
            get
            {
                return _isDetectionAreaRateShow;
            }
            set
            {
                _isDetectionAreaRateShow = value;
                RaisePropertyChanged("IsDetectionAreaRateShow");
            }
        }
        public System.Windows.Visibility IsLineTheTedianOfTheDetectionAreaStatesShow
        {
            get
            {
                return _isLineTheTedianOfTheDetectionAreaStatesShow;
            }
            set
            {
                _isLineTheTedianOfTheDetectionAreaStatesShow = value;
                RaisePropertyChanged("IsLineTheTedianOfTheDetectionAreaStatesShow");
            }
        }
        public System.Windows.Visibility IsDataDeDetectedDisplayedStatesShow
        {
            get
            {
                return _isDataDeDetectedDisplayedStatesShow;
            }
            set
            {
                _isDataDeDetectedDisplayedStatesShow = value;
                RaisePropertyChanged("IsDataDeDetectedDisplayedStatesShow");
            }
        }
        public System.Windows.Visibility IsSavedProjectNameShow
        {
            get
            {
                return _isSavedProjectNameShow;
            }
            set
            {
                _isSavedProjectNameShow = value;
                RaisePropertyChanged("IsSavedProjectNameShow");
            }
        }
        public System.Windows.Visibility IsMaximumNumberatchDetectionTimeShow
        {
            get
            {
                return _isMaximumNumberatchDetectionTimeShow;
            }
            set
            {
                _isMaximumNumberatchDetectionTimeShow = value;
                RaisePropertyChanged("IsMaximumNumberatchDetectionTimeShow");
            }
        }
        public System.Windows.Visibility IsDataLossRateShow
        {
            get
            {
                return _isDataLossRateShow;
            }
            set
            {
                _isDataLossRateShow = value;
                RaisePropertyChanged("IsDataLossRateShow");
            }
        }
        /// <summary>
        /// The nine per-channel flags behave like the other visibility properties: they are loaded
        /// from odd IDs, never sent back by GetItemData, and changed with notification only when
        /// set through these properties.
        /// </summary>
        public System.Windows.Visibility IsPlatePositionViewColorAccomplishRShow
        {
            get
            {
                return _isPlatePositionViewColorAccomplishRShow;
            }
            set
            {
                _isPlatePositionViewColorAccomplishRShow = value;
                RaisePropertyChanged("IsPlatePositionViewColorAccomplishRShow");
            }
        }
        public System.Windows.Visibility IsPlatePositionViewColorAccomplishGShow
        {
            get
            {
                return _isPlatePositionViewColorAccomplishGShow;
            }
            set
            {
                _isPlatePositionViewColorAccomplishGShow = value;
                RaisePropertyChanged("IsPlatePositionViewColorAccomplishGShow");
            }
        }
        public System.Windows.Visibility IsPlatePositionViewColorAccomplishBShow
        {
            get
            {
                return _isPlatePositionViewColorAccomplishBShow;
            }
            set
            {
                _isPlatePositionViewColorAccomplishBShow = value;
                RaisePropertyChanged("IsPlatePositionViewColorAccomplishBShow");
            }
        }
        public System.Windows.Visibility IsPlatePositionViewColorUnaccomplishRShow
        {
            get
            {
                return _isPlatePositionViewColorUnaccomplishRShow;
            }
            set
            {
                _isPlatePositionViewColorUnaccomplishRShow = value;
                RaisePropertyChanged("IsPlatePositionViewColorUnaccomplishRShow");
            }
        }
        public System.Windows.Visibility IsPlatePositionViewColorUnaccomplishGShow
        {
            get
            {
                return _isPlatePositionViewColorUnaccomplishGShow;
            }
            set
            {
                _isPlatePositionViewColorUnaccomplishGShow = value;
                RaisePropertyChanged("IsPlatePositionViewColorUnaccomplishGShow");
            }
        }
        public System.Windows.Visibility IsPlatePositionViewColorUnaccomplishBShow
        {
            get
            {
                return _isPlatePositionViewColorUnaccomplishBShow;
            }
            set
            {
                _isPlatePositionViewColorUnaccomplishBShow = value;
                RaisePropertyChanged("IsPlatePositionViewColorUnaccomplishBShow");
            }
        }
        public System.Windows.Visibility IsPlatePositionViewBackgroundRShow
        {
            get
            {
                return _isPlatePositionViewBackgroundRShow;
            }
            set
            {
                _isPlatePositionViewBackgroundRShow = value;
                RaisePropertyChanged("IsPlatePositionViewBackgroundRShow");
            }
        }
        public System.Windows.Visibility IsPlatePositionViewBackgroundGShow
        {
            get
            {
                return _isPlatePositionViewBackgroundGShow;
            }
            set
            {
                _isPlatePositionViewBackgroundGShow = value;
                RaisePropertyChanged("IsPlatePositionViewBackgroundGShow");
            }
        }
        public System.Windows.Visibility IsPlatePositionViewBackgroundBShow
        {
            get
            {
                return _isPlatePositionViewBackgroundBShow;
            }
            set
            {
                _isPlatePositionViewBackgroundBShow = value;
                RaisePropertyChanged("IsPlatePositionViewBackgroundBShow");
            }
        }
        public System.Windows.Visibility IsPlatePositionViewLineThicknessShow
        {
            get
            {
                return _isPlatePositionViewLineThicknessShow;
            }
            set
            {
                _isPlatePositionViewLineThicknessShow = value;
                RaisePropertyChanged("IsPlatePositionViewLineThicknessShow");
            }
        }
        public System.Windows.Visibility IsPlatePositionViewTransmittanceShow
        {
            get
            {
                return _isPlatePositionViewTransmittanceShow;
            }
            set
            {
                _isPlatePositionViewTransmittanceShow = value;
                RaisePropertyChanged("IsPlatePositionViewTransmittanceShow");
            }
        }
        /// <summary>
        /// Replaced by a new brush in AccomplishColorCheck, which raises this name. SetItemData
        /// assigns the field instead, with alpha forced to 255, and raises nothing.
        /// </summary>
        public SolidColorBrush AccomplishColor
        {
            get
            {
                return _accomplishColor;
            }
            set
            {
                _accomplishColor = value;
                RaisePropertyChanged("AccomplishColor");
            }
        }
        /// <summary>
        /// Replaced with notification by UnaccomplishColorCheck and without notification by
        /// SetItemData, in the same way as AccomplishColor.
        /// </summary>
        public SolidColorBrush UnaccomplishColor
        {
            get
            {
                return _unaccomplishColor;
            }
            set
            {
                _unaccomplishColor = value;
                RaisePropertyChanged("UnaccomplishColor");
            }
        }
        /// <summary>
        /// Follows the same two paths as the other brushes: BackgroundColorCheck raises this name,
        /// while SetItemData does not.
        /// </summary>
        public SolidColorBrush BackgroundColor
        {
            get
            {
                return _backgroundColor;
            }
            set
            {
                _backgroundColor = value;
                RaisePropertyChanged("BackgroundColor");
            }
        }
        #endregion binding param

        /// <summary>
        /// Builds the word model, margins, view size and input limits, then wires the commands.
        /// Field values stay null until SetItemData is called.
        /// </summary>
        public OptionNumberCatchViewModel()
        {
            // Must come before SetWord, which calls WordModel.SetWord and would fail on a null
            // WordModel.
            this.WordModel = new WordModel_OptionNumberCatchView();
            // Calls the override below, so the labels are filled and WordModel is raised before
            // any binding can read them. Any listener attached later reads the filled texts
            // directly.
            this.SetWord();
            // Reads the inherited spacing values at this moment and copies them into Thickness
            // structs. A later change to the base class values therefore does not move the
            // controls.
            this.SetMargin();

            // The base size for the view is 853 by 630.
            this.SetViewWidth((double)VIEWWIDTHBASE);
            this.SetViewHeight((double)VIEWHEIGHTBASE);
            // This value is stored without a change notification, so a binding reads it only once,
            // at the time it binds.
            this.SetViewHeightVal = 550;

            // Goes through the property setter, so PropertyChanged is raised here even though the
            // view may not yet be attached.
            MiddleTitleFontSize = FontSize16px;

            // Each limit is looked up by its own view item ID, with null as the second argument.
            // The rate, area-rate, bool, project-name, detection-time, colour, line-thickness,
            // line-angle, plate-width and plate-tilt limits use consecutive IDs.
            OptionNumberCatchRateInputLimit = Utility.CreateInputLimit((int)ViewItemID.ID10395, null);
            OptionNumberCatchAreaRateInputLimit = Utility.CreateInputLimit((int)ViewItemID.ID10396, null);
            OptionNumberCatchBoolInputLimit = Utility.CreateInputLimit((int)ViewItemID.ID10397, null);
            OptionNumberCatchProjectNameInputLimit = Utility.CreateInputLimit((int)ViewItemID.ID10398, null);
            OptionNumberCatchMaximumNumberatchDetectionTimeInputLimit = Utility.CreateInputLimit((int)ViewItemID.ID10399, null);
            OptionNumberCatchColorInputLimit = Utility.CreateInputLimit((int)ViewItemID.ID10400, null);
            OptionNumberCatchLineThicknessInputLimit = Utility.CreateInputLimit((int)ViewItemID.ID10401, null);
            OptionNumberCatchLineAngleInputLimit = Utility.CreateInputLimit((int)ViewItemID.ID10402, null);
            OptionNumberCatchPlateWidthInputLimit = Utility.CreateInputLimit((int)ViewItemID.ID10403, null);
            // The tilt limit is the last one created. None of these limit objects is replaced by
            // SetItemData or GetItemData.
            OptionNumberCatchPlateTiltInputLimit = Utility.CreateInputLimit((int)ViewItemID.ID10404, null);

            //  Ok
            this.OkCommand = new DelegateCommand(this.OkCommandProcess);
            // Each colour button has its own command because each one writes a different brush and
            // set of channel strings.
            this.AccomplishColorCheckCommand = new DelegateCommand(this.AccomplishColorCheck);
            this.UnaccomplishColorCheckCommand = new DelegateCommand(this.UnaccomplishColorCheck);
            this.BackgroundColorCheckCommand = new DelegateCommand(this.BackgroundColorCheck);
        }

        /// <summary>
        /// Opens a colour dialog with the custom-colour section enabled. On OK, it replaces the
        /// accomplish brush and its three channel strings together, so that the swatch and the
        /// stored numbers stay in step. On cancel, nothing changes.
        /// </summary>
        private void AccomplishColorCheck()
        {
            // A new dialog is created on every click. This code never sets its Color before
            // showing it, so the dialog does not open on the current swatch colour.
            System.Windows.Forms.ColorDialog colDialog = new System.Windows.Forms.ColorDialog();
            // Enables the dialog's custom-colour section, so any RGB value can be chosen, not only
            // the basic palette.
            colDialog.AllowFullOpen = true;
            // ShowDialog blocks the calling thread until the dialog closes. Only DialogResult.OK
            // leads into the block.
            if (colDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // A new brush is assigned rather than modifying the old one, so the setter raises
                // AccomplishColor and the bound swatch refreshes.
                AccomplishColor = new SolidColorBrush();
                // new Color() starts with every channel at zero. Each channel is then copied one
                // by one, because the dialog returns a System.Drawing colour while the brush needs
                // a System.Windows.Media colour.
                Color mCol = new Color();
                // Alpha is copied from the dialog, but only R, G and B are kept as strings and
                // stored. After a reload, SetItemData rebuilds the colour with alpha 255.
                mCol.A = colDialog.Color.A;
                // Each assignment writes a separate byte, so the order of the four channel copies
                // does not matter.
                mCol.B = colDialog.Color.B;
                mCol.G = colDialog.Color.G;
                mCol.R = colDialog.Color.R;
                // The getter returns the brush just stored in the field, so this sets the colour
                // on the new brush that the setter has already announced.
                AccomplishColor.Color = mCol;
                // Each byte channel becomes a decimal string from 0 to 255; for example, a red of
                // 200 becomes "200". This is the form that SetItemData parses back.
                ColorAccomplishR = Convert.ToInt32(mCol.R).ToString();
                ColorAccomplishG = Convert.ToInt32(mCol.G).ToString();
                // The three strings are set after the brush, each through its own setter, so the
                // channel boxes refresh one at a time. GetItemData sends these strings, not the
                // brush, so they are what gets saved.
                ColorAccomplishB = Convert.ToInt32(mCol.B).ToString();
            }
        }
        /// <summary>
        /// Works like AccomplishColorCheck, but for the unaccomplish brush and its channel strings.
        /// On cancel, nothing changes.
        /// </summary>
        private void UnaccomplishColorCheck()
        {
            // Same sequence as AccomplishColorCheck. The dialog again starts from its own default
            // colour rather than the current unaccomplish swatch.
            System.Windows.Forms.ColorDialog colDialog = new System.Windows.Forms.ColorDialog();
            colDialog.AllowFullOpen = true;
            if (colDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // A new brush is assigned so that the UnaccomplishColor change notification fires.
                UnaccomplishColor = new SolidColorBrush();
                Color mCol = new Color();
                // Alpha is copied from the dialog, but only R, G and B are saved as strings. A
                // reload through SetItemData rebuilds this brush with alpha 255.
                mCol.A = colDialog.Color.A;
                mCol.B = colDialog.Color.B;
                mCol.G = colDialog.Color.G;
                mCol.R = colDialog.Color.R;
                UnaccomplishColor.Color = mCol;
                // Stores each channel as a decimal string from 0 to 255, the same form SetItemData
                // reads back.
                ColorUnaccomplishR = Convert.ToInt32(mCol.R).ToString();
                ColorUnaccomplishG = Convert.ToInt32(mCol.G).ToString();
                // After this line, UnaccomplishColor and its three strings describe the same RGB
                // value, which is the value GetItemData sends.
                ColorUnaccomplishB = Convert.ToInt32(mCol.B).ToString();
            }
        }
        /// <summary>
        /// Works like AccomplishColorCheck, but for the background brush and its channel strings.
        /// On cancel, nothing changes.
        /// </summary>
        private void BackgroundColorCheck()
        {
            // Same sequence again, now for the background brush. The dialog does not open on the
            // current background colour.
            System.Windows.Forms.ColorDialog colDialog = new System.Windows.Forms.ColorDialog();
            colDialog.AllowFullOpen = true;
            if (colDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // A new brush is assigned so that the BackgroundColor change notification fires.
                BackgroundColor = new SolidColorBrush();
                Color mCol = new Color();
                // As with the other pickers, the alpha from the dialog reaches only this brush. It
                // is not saved, so SetItemData later rebuilds the brush as opaque.
                mCol.A = colDialog.Color.A;
                mCol.B = colDialog.Color.B;
                mCol.G = colDialog.Color.G;
                mCol.R = colDialog.Color.R;
                BackgroundColor.Color = mCol;
                // Stores each channel as a decimal string from 0 to 255, the same form SetItemData
                // reads back.
                BackgroundR = Convert.ToInt32(mCol.R).ToString();
                BackgroundG = Convert.ToInt32(mCol.G).ToString();
                // The background brush and the BackgroundR, BackgroundG and BackgroundB strings
                // now match, and GetItemData will send the strings.
                BackgroundB = Convert.ToInt32(mCol.B).ToString();
            }
        }

        /// <summary>
        /// Ok
        /// </summary>
        protected virtual void OkCommandProcess()
        {
            // CheckOptionValue can throw on a non-numeric or out-of-range Best or Better string,
            // and nothing here catches it, so the exception leaves the command. When the check
            // returns false, the method just returns; this class shows no message.
            if (CheckOptionValue())
            {
                // Reached only when every Best value is at least its Better value.
                this.ExecutOKCommand();
            }
        }

        /// <summary>
        /// All groups share one pattern. An area gets 8/8/8/10, a title gets 10/8/10/4, and a value
        /// or its description gets 20/4/10/8, using the base class's width and height spacing
        /// values. The OK button gets 10/12/10/10.
        /// </summary>
        public void SetMargin()
        {
            //Area
            this.Margin_pixelPositiveRateBestArea = new System.Windows.Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin10pxH);
            // For a title, Margin4pxH is the bottom gap. For the value below it, Margin4pxH is the
            // top gap. Together these set the spacing between a title and its value.
            this.Margin_pixelPositiveRateBestTitle = new System.Windows.Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);
            this.Margin_pixelPositiveRateBest = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            // A description gets exactly the same Thickness as its value, so the two share the
            // same left edge.
            this.Margin_pixelPositiveRateBestDescription = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_pixelPositiveRateBetterArea = new System.Windows.Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin10pxH);
            this.Margin_pixelPositiveRateBetterTitle = new System.Windows.Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);
            this.Margin_pixelPositiveRateBetter = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_pixelPositiveRateBetterDescription = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_plateTiltLimitArea = new System.Windows.Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin10pxH);
            this.Margin_plateTiltLimitTitle = new System.Windows.Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);
            this.Margin_plateTiltLimit = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_plateTiltLimitDescription = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_plateTiltLimitBestArea = new System.Windows.Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin10pxH);
            this.Margin_plateTiltLimitBestTitle = new System.Windows.Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);
            this.Margin_plateTiltLimitBest = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_plateTiltLimitBestDescription = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_plateTiltLimitBetterArea = new System.Windows.Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin10pxH);
            this.Margin_plateTiltLimitBetterTitle = new System.Windows.Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);
            this.Margin_plateTiltLimitBetter = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_plateTiltLimitBetterDescription = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_brightnessDifferenceRatioBestArea = new System.Windows.Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin10pxH);
            this.Margin_brightnessDifferenceRatioBestTitle = new System.Windows.Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);
            this.Margin_brightnessDifferenceRatioBest = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_brightnessDifferenceRatioBestDescription = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_brightnessDifferenceRatioBetterArea = new System.Windows.Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin10pxH);
            this.Margin_brightnessDifferenceRatioBetterTitle = new System.Windows.Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);
            this.Margin_brightnessDifferenceRatioBetter = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_brightnessDifferenceRatioBetterDescription = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_detectionAreaRateBestArea = new System.Windows.Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin10pxH);
            this.Margin_detectionAreaRateBestTitle = new System.Windows.Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);
            this.Margin_detectionAreaRateBest = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_detectionAreaRateBestDescription = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_detectionAreaRateBetterArea = new System.Windows.Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin10pxH);
            this.Margin_detectionAreaRateBetterTitle = new System.Windows.Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);
            this.Margin_detectionAreaRateBetter = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_detectionAreaRateBetterDescription = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_numberOfRecognitionResultsBestArea = new System.Windows.Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin10pxH);
            this.Margin_numberOfRecognitionResultsBestTitle = new System.Windows.Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);
            this.Margin_numberOfRecognitionResultsBest = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_numberOfRecognitionResultsBestDescription = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_numberOfRecognitionResultsBetterArea = new System.Windows.Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin10pxH);
            this.Margin_numberOfRecognitionResultsBetterTitle = new System.Windows.Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);
            this.Margin_numberOfRecognitionResultsBetter = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_numberOfRecognitionResultsBetterDescription = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_recognitionResultAgreementRateBestArea = new System.Windows.Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin10pxH);
            this.Margin_recognitionResultAgreementRateBestTitle = new System.Windows.Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);
            this.Margin_recognitionResultAgreementRateBest = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_recognitionResultAgreementRateBestDescription = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_recognitionResultAgreementRateBetterArea = new System.Windows.Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin10pxH);
            this.Margin_recognitionResultAgreementRateBetterTitle = new System.Windows.Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);
            this.Margin_recognitionResultAgreementRateBetter = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_recognitionResultAgreementRateBetterDescription = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_plateWidthJudgmentConditionsArea = new System.Windows.Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin10pxH);
            this.Margin_plateWidthJudgmentConditionsTitle = new System.Windows.Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);
            // The plate-width group ends with its value margin. It has no description margin.
            this.Margin_plateWidthJudgmentConditions = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_plateTiltJudgmentConditionsArea = new System.Windows.Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin10pxH);
            this.Margin_plateTiltJudgmentConditionsTitle = new System.Windows.Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);
            this.Margin_plateTiltJudgmentConditions = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_luminanceDifferenceJudgmentConditionArea = new System.Windows.Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin10pxH);
            this.Margin_luminanceDifferenceJudgmentConditionTitle = new System.Windows.Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);
            this.Margin_luminanceDifferenceJudgmentCondition = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_detectionAreaRateHorizontalArea = new System.Windows.Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin10pxH);
            this.Margin_detectionAreaRateHorizontalTitle = new System.Windows.Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);
            this.Margin_detectionAreaRateHorizontal = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_detectionAreaRateHorizontalDescription = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_detectionAreaRateVerticalArea = new System.Windows.Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin10pxH);
            this.Margin_detectionAreaRateVerticalTitle = new System.Windows.Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);
            // The vertical entry has no description margin. Only the horizontal detection-area
            // entry has one.
            this.Margin_detectionAreaRateVertical = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_lineTheTedianOfTheDetectionAreaStatesArea = new System.Windows.Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin10pxH);
            this.Margin_lineTheTedianOfTheDetectionAreaStatesTitle = new System.Windows.Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);
            this.Margin_lineTheTedianOfTheDetectionAreaStates = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_lineTheTedianOfTheDetectionAreaStatesDescription = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_dataDeDetectedDisplayedStatesArea = new System.Windows.Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin10pxH);
            this.Margin_dataDeDetectedDisplayedStatesTitle = new System.Windows.Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);
            this.Margin_dataDeDetectedDisplayedStates = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_dataDeDetectedDisplayedStatesDescription = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_savedProjectNameArea = new System.Windows.Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin10pxH);
            this.Margin_savedProjectNameTitle = new System.Windows.Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);
            this.Margin_savedProjectName = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_savedProjectNameDescription = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_maximumNumberatchDetectionTimeArea = new System.Windows.Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin10pxH);
            this.Margin_maximumNumberatchDetectionTimeTitle = new System.Windows.Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);
            this.Margin_maximumNumberatchDetectionTime = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_maximumNumberatchDetectionTimeDescription = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_dataLossRateArea = new System.Windows.Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin10pxH);
            this.Margin_dataLossRateTitle = new System.Windows.Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);
            this.Margin_dataLossRate = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_dataLossRateDescription = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_colorAccomplishArea = new System.Windows.Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin10pxH);
            this.Margin_colorAccomplishTitle = new System.Windows.Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);
            // The colour groups stop at area, title and value. None of the three colour groups has
            // a description margin.
            this.Margin_colorAccomplish = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_colorUnaccomplishArea = new System.Windows.Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin10pxH);
            this.Margin_colorUnaccomplishTitle = new System.Windows.Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);
            this.Margin_colorUnaccomplish = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_backgroundArea = new System.Windows.Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin10pxH);
            this.Margin_backgroundTitle = new System.Windows.Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);
            this.Margin_background = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_lineThicknessArea = new System.Windows.Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin10pxH);
            this.Margin_lineThicknessTitle = new System.Windows.Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);
            this.Margin_lineThickness = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_lineThicknessDescription = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            this.Margin_transmittanceArea = new System.Windows.Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin10pxH);
            this.Margin_transmittanceTitle = new System.Windows.Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);
            this.Margin_transmittance = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);
            // Transmittance is the last group set here. Its four margins follow the same pattern
            // as every other group that has a description.
            this.Margin_transmittanceDescription = new System.Windows.Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);

            // Margin12pxH, above the OK button, is the only use of that spacing value in this
            // method. Margin10pxH is the gap below the button.
            this.Margin_btnOK = new System.Windows.Thickness(Margin10pxW, Margin12pxH, Margin10pxW, Margin10pxH);
        }

        /// <summary>
        /// Loads the stored values into the backing fields, not the properties, so no
        /// PropertyChanged is raised here for the values, visibilities or brushes. Each value item
        /// uses an even ID and is followed by the odd ID that controls its visibility. IDs not
        /// listed are ignored. If an ID appears more than once, the last occurrence wins. An empty
        /// list leaves every value field null and then throws when the colours are parsed below.
        /// </summary>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            // Each item's Value is read through ToString(), so an item whose Value is null throws
            // a NullReferenceException.
            foreach (ViewItemData rtItemDataObj in itemDataList)
            {
                // The enum members are cast to int because ItemID is compared against them as
                // integer case labels. A rename of a ViewItemID member must keep its value, or the
                // item is skipped.
                switch (rtItemDataObj.ItemID)
                {
                    case (int)ViewItemID.ID10046:
                        // Stored raw. This string is parsed only later, by CheckOptionValue on OK,
                        // so a bad value loads here without error.
                        this._pixelPositiveRateBest = rtItemDataObj.Value.ToString();
                        break;
                    case (int)ViewItemID.ID10047:
                        // Only the exact, case-sensitive string "A" collapses the item; any other
                        // value shows it. A visibility whose ID never arrives keeps the enum
                        // default, which is Visible.
                        this._isPixelPositiveRateBestShow = (rtItemDataObj.Value.ToString() == "A") ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                        break;
                    case (int)ViewItemID.ID10048:
                        this._pixelPositiveRateBetter = rtItemDataObj.Value.ToString();
                        break;
                    case (int)ViewItemID.ID10049:
                        this._isPixelPositiveRateBetterShow = (rtItemDataObj.Value.ToString() == "A") ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                        break;
                    // ID10050 is the single tilt limit. ID10052 and ID10054, the next value cases,
                    // are its Best and Better values, which CheckOptionValue compares.
                    case (int)ViewItemID.ID10050:
                        this._plateTiltLimit = rtItemDataObj.Value.ToString();
                        break;
                    case (int)ViewItemID.ID10051:
                        this._isPlateTiltLimitShow = (rtItemDataObj.Value.ToString() == "A") ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                        break;
                    case (int)ViewItemID.ID10052:
                        this._plateTiltLimitBest = rtItemDataObj.Value.ToString();
                        break;
                    case (int)ViewItemID.ID10053:
                        this._isPlateTiltLimitBestShow = (rtItemDataObj.Value.ToString() == "A") ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                        break;
                    case (int)ViewItemID.ID10054:
                        this._plateTiltLimitBetter = rtItemDataObj.Value.ToString();
                        break;
                    case (int)ViewItemID.ID10055:
                        this._isPlateTiltLimitBetterShow = (rtItemDataObj.Value.ToString() == "A") ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                        break;
                    case (int)ViewItemID.ID10056:
                        this._brightnessDifferenceRatioBest = rtItemDataObj.Value.ToString();
                        break;
                    case (int)ViewItemID.ID10057:
                        this._isBrightnessDifferenceRatioBestShow = (rtItemDataObj.Value.ToString() == "A") ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                        break;
                    case (int)ViewItemID.ID10058:
                        this._brightnessDifferenceRatioBetter = rtItemDataObj.Value.ToString();
                        break;
                    case (int)ViewItemID.ID10059:
                        this._isBrightnessDifferenceRatioBetterShow = (rtItemDataObj.Value.ToString() == "A") ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                        break;
                    case (int)ViewItemID.ID10060:
                        this._detectionAreaRateBest = rtItemDataObj.Value.ToString();
                        break;
                    case (int)ViewItemID.ID10061:
                        this._isDetectionAreaRateBestShow = (rtItemDataObj.Value.ToString() == "A") ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                        break;
                    case (int)ViewItemID.ID10062:
                        this._detectionAreaRateBetter = rtItemDataObj.Value.ToString();
                        break;
                    case (int)ViewItemID.ID10063:
                        this._isDetectionAreaRateBetterShow = (rtItemDataObj.Value.ToString() == "A") ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                        break;
                    case (int)ViewItemID.ID10064:
                        this._numberOfRecognitionResultsBest = rtItemDataObj.Value.ToString();
                        break;
                    case (int)ViewItemID.ID10065:
                        this._isNumberOfRecognitionResultsBestShow = (rtItemDataObj.Value.ToString() == "A") ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                        break;
                    case (int)ViewItemID.ID10066:
                        this._numberOfRecognitionResultsBetter = rtItemDataObj.Value.ToString();
                        break;
                    case (int)ViewItemID.ID10067:
                        this._isNumberOfRecognitionResultsBetterShow = (rtItemDataObj.Value.ToString() == "A") ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                        break;
                    case (int)ViewItemID.ID10068:
                        this._recognitionResultAgreementRateBest = rtItemDataObj.Value.ToString();
                        break;
                    case (int)ViewItemID.ID10069:
                        this._isRecognitionResultAgreementRateBestShow = (rtItemDataObj.Value.ToString() == "A") ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                        break;
                    case (int)ViewItemID.ID10070:
                        this._recognitionResultAgreementRateBetter = rtItemDataObj.Value.ToString();
                        break;
                    case (int)ViewItemID.ID10071:
                        this._isRecognitionResultAgreementRateBetterShow = (rtItemDataObj.Value.ToString() == "A") ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                        break;
                    // The three judgment-condition values at ID10072, ID10074 and ID10076 are
                    // stored here. No check in this class applies to them.
                    case (int)ViewItemID.ID10072:
                        this._plateWidthJudgmentConditions = rtItemDataObj.Value.ToString();
                        break;
                    case (int)ViewItemID.ID10073:
                        this._isPlateWidthJudgmentConditionsShow = (rtItemDataObj.Value.ToString() == "A") ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                        break;
                    case (int)ViewItemID.ID10074:
                        this._plateTiltJudgmentConditions = rtItemDataObj.Value.ToString();
                        break;
                    case (int)ViewItemID.ID10075:
                        this._isPlateTiltJudgmentConditionsShow = (rtItemDataObj.Value.ToString() == "A") ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                        break;
                    case (int)ViewItemID.ID10076:
                        this._luminanceDifferenceJudgmentCondition = rtItemDataObj.Value.ToString();
                        break;
                    case (int)ViewItemID.ID10077:
                        this._isLuminanceDifferenceJudgmentConditionShow = (rtItemDataObj.Value.ToString() == "A") ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                        break;
                    case (int)ViewItemID.ID10078:
                        this._detectionAreaRateHorizontal = rtItemDataObj.Value.ToString();
                        break;
                    case (int)ViewItemID.ID10079:
                        // This single flag controls the detection-area-rate display. No separate
                        // visibility ID is read for the vertical value.
                        this._isDetectionAreaRateShow = (rtItemDataObj.Value.ToString() == "A") ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                        break;
                    case (int)ViewItemID.ID10080:
                        this._lineTheTedianOfTheDetectionAreaStates = rtItemDataObj.Value.ToString();
                        break;
                    case (int)ViewItemID.ID10081:
                        this._isLineTheTedianOfTheDetectionAreaStatesShow = (rtItemDataObj.Value.ToString() == "A") ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                        break;
                    case (int)ViewItemID.ID10082:
                        this._dataDeDetectedDisplayedStates = rtItemDataObj.Value.ToString();
                        break;
                    case (int)ViewItemID.ID10083:
                        this._isDataDeDetectedDisplayedStatesShow = (rtItemDataObj.Value.ToString() == "A") ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                        break;
                    case (int)ViewItemID.ID10084:
                        // The project name is kept as text and never parsed, so any string loads.
                        this._savedProjectName = rtItemDataObj.Value.ToString();
                        break;
                    case (int)ViewItemID.ID10085:
                        this._isSavedProjectNameShow = (rtItemDataObj.Value.ToString() == "A") ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                        break;
                    case (int)ViewItemID.ID10086:
                        this._maximumNumberatchDetectionTime = rtItemDataObj.Value.ToString();
                        break;
                    case (int)ViewItemID.ID10087:
                        this._isMaximumNumberatchDetectionTimeShow = (rtItemDataObj.Value.ToString() == "A") ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                        break;
                    case (int)ViewItemID.ID10088:
                        this._dataLossRate = rtItemDataObj.Value.ToString();
                        break;
                    case (int)ViewItemID.ID10089:
                        this._isDataLossRateShow = (rtItemDataObj.Value.ToString() == "A") ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                        break;
                    case (int)ViewItemID.ID10090:
                        // The colour channels are only stored inside this loop and are parsed
                        // after it. A missing or non-numeric channel therefore makes SetItemData
                        // throw, even though every case before it has already written its field.
                        this._colorAccomplishR = rtItemDataObj.Value.ToString();
                        break;
                    case (int)ViewItemID.ID10091:
                        // Each channel's flag uses the odd ID just after the channel's value ID;
                        // for example, ID10091 controls the red channel loaded from ID10090.
                        this._isPlatePositionViewColorAccomplishRShow = (rtItemDataObj.Value.ToString() == "A") ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                        break;
                    case (int)ViewItemID.ID10092:
                        this._colorAccomplishG = rtItemDataObj.Value.ToString();
                        break;
                    case (int)ViewItemID.ID10093:
                        this._isPlatePositionViewColorAccomplishGShow = (rtItemDataObj.Value.ToString() == "A") ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                        break;
                    case (int)ViewItemID.ID10094:
                        this._colorAccomplishB = rtItemDataObj.Value.ToString();
                        break;
                    case (int)ViewItemID.ID10095:
                        this._isPlatePositionViewColorAccomplishBShow = (rtItemDataObj.Value.ToString() == "A") ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                        break;
                    case (int)ViewItemID.ID10096:
                        this._colorUnaccomplishR = rtItemDataObj.Value.ToString();
                        break;
                    case (int)ViewItemID.ID10097:
                        this._isPlatePositionViewColorUnaccomplishRShow = (rtItemDataObj.Value.ToString() == "A") ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                        break;
                    case (int)ViewItemID.ID10098:
                        this._colorUnaccomplishG = rtItemDataObj.Value.ToString();
                        break;
                    case (int)ViewItemID.ID10099:
                        this._isPlatePositionViewColorUnaccomplishGShow = (rtItemDataObj.Value.ToString() == "A") ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                        break;
                    case (int)ViewItemID.ID10100:
                        this._colorUnaccomplishB = rtItemDataObj.Value.ToString();
                        break;
                    case (int)ViewItemID.ID10101:
                        this._isPlatePositionViewColorUnaccomplishBShow = (rtItemDataObj.Value.ToString() == "A") ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                        break;
                    case (int)ViewItemID.ID10102:
                        this._backgroundR = rtItemDataObj.Value.ToString();
                        break;
                    case (int)ViewItemID.ID10103:
                        this._isPlatePositionViewBackgroundRShow = (rtItemDataObj.Value.ToString() == "A") ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                        break;
                    case (int)ViewItemID.ID10104:
                        this._backgroundG = rtItemDataObj.Value.ToString();
                        break;
                    case (int)ViewItemID.ID10105:
                        this._isPlatePositionViewBackgroundGShow = (rtItemDataObj.Value.ToString() == "A") ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                        break;
                    case (int)ViewItemID.ID10106:
                        this._backgroundB = rtItemDataObj.Value.ToString();
                        break;
                    case (int)ViewItemID.ID10107:
                        this._isPlatePositionViewBackgroundBShow = (rtItemDataObj.Value.ToString() == "A") ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                        break;
                    case (int)ViewItemID.ID10108:
                        // Unlike the colour channels, line thickness is stored without being
                        // parsed, so non-numeric text here does not stop the load.
                        this._lineThickness = rtItemDataObj.Value.ToString();
                        break;
                    case (int)ViewItemID.ID10109:
                        this._isPlatePositionViewLineThicknessShow = (rtItemDataObj.Value.ToString() == "A") ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                        break;
                    case (int)ViewItemID.ID10110:
                        // ID10110 and its flag at ID10111 are the last pair this switch reads.
                        this._transmittance = rtItemDataObj.Value.ToString();
                        break;
                    case (int)ViewItemID.ID10111:
                        this._isPlatePositionViewTransmittanceShow = (rtItemDataObj.Value.ToString() == "A") ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                        break;
                }
            }

            // The brushes are built after the loop, not inside it, so the colour values can arrive
            // in any order within itemDataList.
            this._accomplishColor = new SolidColorBrush();
            // Color is a value type, so each assignment to a brush's Color stores a copy. Reusing
            // mCol for the next brush does not change the brush already set.
            Color mCol = new Color();
            // Alpha is forced to fully opaque here. The stored data carries only R, G and B.
            mCol.A = 255;
            // Each channel must be present and be an integer from 0 to 255. int.Parse throws on
            // null or non-numeric text, and Convert.ToByte throws an OverflowException outside
            // 0..255. For example, "256" fails and "255" gives 255.
            mCol.R = Convert.ToByte(int.Parse(this._colorAccomplishR));
            mCol.G = Convert.ToByte(int.Parse(this._colorAccomplishG));
            mCol.B = Convert.ToByte(int.Parse(this._colorAccomplishB));
            this._accomplishColor.Color = mCol;
            // Same rule as the accomplish colour: opaque alpha, and each channel string must parse
            // to 0..255.
            this._unaccomplishColor = new SolidColorBrush();
            // Alpha is set to 255 again although mCol still holds that value from above. R, G and
            // B are then overwritten from the unaccomplish strings.
            mCol.A = 255;
            mCol.R = Convert.ToByte(int.Parse(this._colorUnaccomplishR));
            mCol.G = Convert.ToByte(int.Parse(this._colorUnaccomplishG));
            mCol.B = Convert.ToByte(int.Parse(this._colorUnaccomplishB));
            // If any of these three parses throws, _accomplishColor is already complete but
            // _unaccomplishColor is a new brush whose colour was never set.
            this._unaccomplishColor.Color = mCol;
            // Same rule again for the background colour.
            this._backgroundColor = new SolidColorBrush();
            mCol.A = 255;
            // For example, the strings "0", "128" and " 255" give R 0, G 128 and B 255, because
            // int.Parse accepts surrounding spaces by default. The string "-1" parses to -1 and
            // then fails in Convert.ToByte.
            mCol.R = Convert.ToByte(int.Parse(this._backgroundR));
            mCol.G = Convert.ToByte(int.Parse(this._backgroundG));
            mCol.B = Convert.ToByte(int.Parse(this._backgroundB));
            // None of the three brush fields is announced with PropertyChanged. A view that is
            // already bound keeps the previous brushes until it reads the properties again.
            this._backgroundColor.Color = mCol;
        }

        /// <summary>
        /// Reloads every label text and then raises WordModel once, since the model's own
        /// properties do not raise change notifications.
        /// </summary>
        public override void SetWord()
        {
            // The texts are refilled before the notification below, so bindings re-read the new
            // texts and never the old ones.
            this.WordModel.SetWord();
            this.RaisePropertyChanged("WordModel");
        }
        /// <summary>
        /// Returns only the value items, using the even IDs that SetItemData reads. Visibility
        /// flags are not sent back. A new ViewItemData is created for each entry so that the list
        /// never holds the same object twice. Values are taken from the properties as they are, so
        /// a null or unchecked string goes out unchanged.
        /// </summary>
        public override List<ViewItemData> GetItemData()
        {
            // A new list is built on each call. It holds 33 entries, the even IDs from ID10046
            // through ID10110 in ascending order. The caller can change the list without affecting
            // this view model.
            List<ViewItemData> sendDataList = new List<ViewItemData>();

            ViewItemData sendItemData = new ViewItemData();

            sendItemData.ItemID = (int)ViewItemID.ID10046;
            // Read through the property getter, which returns the same field SetItemData wrote. A
            // value the user did not touch goes back exactly as it arrived.
            sendItemData.Value = this.PixelPositiveRateBest;
            sendDataList.Add(sendItemData);

            sendItemData = new ViewItemData();
            sendItemData.ItemID = (int)ViewItemID.ID10048;
            sendItemData.Value = this.PixelPositiveRateBetter;
            sendDataList.Add(sendItemData);

            sendItemData = new ViewItemData();
            sendItemData.ItemID = (int)ViewItemID.ID10050;
            // PlateTiltLimit is sent although no comparison covers it.
            sendItemData.Value = this.PlateTiltLimit;
            sendDataList.Add(sendItemData);

            sendItemData = new ViewItemData();
            sendItemData.ItemID = (int)ViewItemID.ID10052;
            sendItemData.Value = this.PlateTiltLimitBest;
            sendDataList.Add(sendItemData);

            sendItemData = new ViewItemData();
            sendItemData.ItemID = (int)ViewItemID.ID10054;
            sendItemData.Value = this.PlateTiltLimitBetter;
            sendDataList.Add(sendItemData);

            sendItemData = new ViewItemData();
            sendItemData.ItemID = (int)ViewItemID.ID10056;
            sendItemData.Value = this.BrightnessDifferenceRatioBest;
            sendDataList.Add(sendItemData);

            sendItemData = new ViewItemData();
            sendItemData.ItemID = (int)ViewItemID.ID10058;
            sendItemData.Value = this.BrightnessDifferenceRatioBetter;
            sendDataList.Add(sendItemData);

            sendItemData = new ViewItemData();
            sendItemData.ItemID = (int)ViewItemID.ID10060;
            sendItemData.Value = this.DetectionAreaRateBest;
            sendDataList.Add(sendItemData);

            sendItemData = new ViewItemData();
            sendItemData.ItemID = (int)ViewItemID.ID10062;
            sendItemData.Value = this.DetectionAreaRateBetter;
            sendDataList.Add(sendItemData);

            sendItemData = new ViewItemData();
            sendItemData.ItemID = (int)ViewItemID.ID10064;
            sendItemData.Value = this.NumberOfRecognitionResultsBest;
            sendDataList.Add(sendItemData);

            sendItemData = new ViewItemData();
            sendItemData.ItemID = (int)ViewItemID.ID10066;
            sendItemData.Value = this.NumberOfRecognitionResultsBetter;
            sendDataList.Add(sendItemData);

            sendItemData = new ViewItemData();
            sendItemData.ItemID = (int)ViewItemID.ID10068;
            sendItemData.Value = this.RecognitionResultAgreementRateBest;
            sendDataList.Add(sendItemData);

            sendItemData = new ViewItemData();
            sendItemData.ItemID = (int)ViewItemID.ID10070;
            sendItemData.Value = this.RecognitionResultAgreementRateBetter;
            sendDataList.Add(sendItemData);

            sendItemData = new ViewItemData();
            sendItemData.ItemID = (int)ViewItemID.ID10072;
            sendItemData.Value = this.PlateWidthJudgmentConditions;
            sendDataList.Add(sendItemData);

            sendItemData = new ViewItemData();
            sendItemData.ItemID = (int)ViewItemID.ID10074;
            sendItemData.Value = this.PlateTiltJudgmentConditions;
            sendDataList.Add(sendItemData);

            sendItemData = new ViewItemData();
            sendItemData.ItemID = (int)ViewItemID.ID10076;
            sendItemData.Value = this.LuminanceDifferenceJudgmentCondition;
            sendDataList.Add(sendItemData);

            sendItemData = new ViewItemData();
            sendItemData.ItemID = (int)ViewItemID.ID10078;
            sendItemData.Value = this.DetectionAreaRateHorizontal;
            sendDataList.Add(sendItemData);

            sendItemData = new ViewItemData();
            sendItemData.ItemID = (int)ViewItemID.ID10080;
            sendItemData.Value = this.LineTheTedianOfTheDetectionAreaStates;
            sendDataList.Add(sendItemData);

            sendItemData = new ViewItemData();
            sendItemData.ItemID = (int)ViewItemID.ID10082;
            sendItemData.Value = this.DataDeDetectedDisplayedStates;
            sendDataList.Add(sendItemData);

            sendItemData = new ViewItemData();
            sendItemData.ItemID = (int)ViewItemID.ID10084;
            sendItemData.Value = this.SavedProjectName;
            sendDataList.Add(sendItemData);

            sendItemData = new ViewItemData();
            sendItemData.ItemID = (int)ViewItemID.ID10086;
            sendItemData.Value = this.MaximumNumberatchDetectionTime;
            sendDataList.Add(sendItemData);

            sendItemData = new ViewItemData();
            sendItemData.ItemID = (int)ViewItemID.ID10088;
            sendItemData.Value = this.DataLossRate;
            sendDataList.Add(sendItemData);

            sendItemData = new ViewItemData();
            sendItemData.ItemID = (int)ViewItemID.ID10090;
            // The channel strings are sent, not the brush. After a colour pick they hold the
            // dialog's R, G and B as decimal text; after a plain load they hold the text received
            // from ID10090 onward.
            sendItemData.Value = this.ColorAccomplishR;
            sendDataList.Add(sendItemData);

            sendItemData = new ViewItemData();
            sendItemData.ItemID = (int)ViewItemID.ID10092;
            sendItemData.Value = this.ColorAccomplishG;
            sendDataList.Add(sendItemData);

            sendItemData = new ViewItemData();
            sendItemData.ItemID = (int)ViewItemID.ID10094;
            sendItemData.Value = this.ColorAccomplishB;
            sendDataList.Add(sendItemData);

            sendItemData = new ViewItemData();
            sendItemData.ItemID = (int)ViewItemID.ID10096;
            sendItemData.Value = this.ColorUnaccomplishR;
            sendDataList.Add(sendItemData);

            sendItemData = new ViewItemData();
            sendItemData.ItemID = (int)ViewItemID.ID10098;
            sendItemData.Value = this.ColorUnaccomplishG;
            sendDataList.Add(sendItemData);

            sendItemData = new ViewItemData();
            sendItemData.ItemID = (int)ViewItemID.ID10100;
            sendItemData.Value = this.ColorUnaccomplishB;
            sendDataList.Add(sendItemData);

            sendItemData = new ViewItemData();
            sendItemData.ItemID = (int)ViewItemID.ID10102;
            sendItemData.Value = this.BackgroundR;
            sendDataList.Add(sendItemData);

            sendItemData = new ViewItemData();
            sendItemData.ItemID = (int)ViewItemID.ID10104;
            sendItemData.Value = this.BackgroundG;
            sendDataList.Add(sendItemData);

            sendItemData = new ViewItemData();
            sendItemData.ItemID = (int)ViewItemID.ID10106;
            sendItemData.Value = this.BackgroundB;
            sendDataList.Add(sendItemData);

            sendItemData = new ViewItemData();
            sendItemData.ItemID = (int)ViewItemID.ID10108;
            // Sent as stored text, without any numeric check.
            sendItemData.Value = this.LineThickness;
            sendDataList.Add(sendItemData);

            sendItemData = new ViewItemData();
            sendItemData.ItemID = (int)ViewItemID.ID10110;
            // Transmittance is the last entry. The list order follows the ID order and always
            // holds 32 items.
            sendItemData.Value = this.Transmittance;
            sendDataList.Add(sendItemData);

            return sendDataList;
        }

        /// <summary>
        /// Requires each "best" threshold to be at least its "better" threshold, for six pairs.
        /// Equal values pass. For example, Best "80" and Better "90" returns false, while Best "90"
        /// and Better "90" returns true. Convert.ToInt32 turns a null string into 0, so an unset
        /// Best with a positive Better fails the check. A non-numeric or out-of-range string throws
        /// instead of returning false.
        /// </summary>
        public Boolean CheckOptionValue()
        {
            // The pairs are checked in this order and the first failing pair returns at once, so
            // later pairs are not parsed once one fails.
            if (System.Convert.ToInt32(this.PixelPositiveRateBest) < System.Convert.ToInt32(this.PixelPositiveRateBetter)) return false;
            // The tilt Best and Better values are compared here. The single PlateTiltLimit value
            // is never checked.
            if (System.Convert.ToInt32(this.PlateTiltLimitBest) < System.Convert.ToInt32(this.PlateTiltLimitBetter)) return false;
            // Parsing uses Convert.ToInt32(string), which accepts an optional sign and surrounding
            // white space. " 40" and "40" therefore compare the same, while "40.0" throws a
            // FormatException.
            if (System.Convert.ToInt32(this.BrightnessDifferenceRatioBest) < System.Convert.ToInt32(this.BrightnessDifferenceRatioBetter)) return false;
            // For example, Best "30" and Better "25" gives 30 < 25, which is false, so the check
            // moves on. Best "20" and Better "25" gives 20 < 25, which is true, so the method
            // returns false.
            if (System.Convert.ToInt32(this.DetectionAreaRateBest) < System.Convert.ToInt32(this.DetectionAreaRateBetter)) return false;
            // An empty string is not treated like null: Convert.ToInt32("") throws a
            // FormatException instead of returning 0.
            if (System.Convert.ToInt32(this.NumberOfRecognitionResultsBest) < System.Convert.ToInt32(this.NumberOfRecognitionResultsBetter)) return false;
            // A value beyond the Int32 range, such as "3000000000", throws an OverflowException
            // from the conversion instead of failing the comparison.
            if (System.Convert.ToInt32(this.RecognitionResultAgreementRateBest) < System.Convert.ToInt32(this.RecognitionResultAgreementRateBetter)) return false;
            // Reached only when every pair has Best >= Better.
            return true;
        }
    }
}

/*
 * Reads the NumberCatch settings file from the application data folder and turns it into a flat
 * list of ViewItemData entries with fixed numeric item IDs. The one method makes sure the file
 * exists and loads it once as an XElement tree. For each of 33 settings, it finds the child
 * element whose name is the string of a Define.ItemID member and copies that element's Value and
 * Display texts into two consecutive entries. The 66 entries run in ascending ID order from 10046
 * to 10111, so each setting's Value has an even ID and its Display the next odd ID. Nothing is
 * cached, so every call reads the file from disk again.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;


namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class MainModel
    {

        /// <summary>
        /// Builds a new list and new entries on each call. The IDs follow a simple pattern: the
        /// k-th setting in source order, counting from 0, gets Value ID 10046 + 2k and Display ID
        /// 10047 + 2k. For example, PlateTiltLimit is the third setting (k = 2), so it gets 10050
        /// and 10051. A missing element or child throws an exception instead of giving a partial
        /// list.
        /// </summary>
        public List<ViewItemData> GetItemData_OputinNumberCatchSettingData()
        {

            #region NumberCatch設定のXMLを取得
            //AppDataPath配下にNumberCatch.xmlがあるか確認
            string fileName = System.IO.Path.Combine(SharedInstance.AppDataPath, "NumberCatch.xml");
            // The existence check comes before the load, so a first run with no file goes through
            // CreateNumberCatchSettingDefaultFile instead of failing at the load. An existing file
            // is used as it is, whatever its contents, and is never replaced here.
            if (!File.Exists(fileName)) {
                // The load below needs a file at exactly fileName, holding every element read
                // below, once this call returns. If there is no file, XElement.Load throws a
                // FileNotFoundException.
                CreateNumberCatchSettingDefaultFile();
            }

            // XElement.Load parses the whole document, and root is its top-level element. Every
            // setting below is looked up only among root's direct children, so an element nested
            // one level deeper is not found. Malformed XML makes this call throw an XmlException
            // before any entry is built.
            XElement root = XElement.Load(fileName);
            // Entries are appended in the same order as the reads below, so list position and
            // ItemID rise together. Position p holds ID 10046 + p: position 0 holds 10046 and
            // position 65 holds 10111.
            List<ViewItemData> ls = new List<ViewItemData>();

            // Each setting adds two entries built from the same XML element: first the text of its
            // Value child, then the text of its Display child.
            ViewItemData tmpdata = new ViewItemData();
            // OptionNumberCatch_PixelPositiveRateBest
            tmpdata.ItemID = 10046;
            // root.Element returns null when no direct child has this name, and the chained
            // .Element("Value") then throws a NullReferenceException. The same exception follows
            // if the Value child itself is missing. The name looked up is whatever ToString()
            // returns for the Define.ItemID member, and XML names compare case-sensitively, so the
            // file's element names must match those strings exactly.
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_PixelPositiveRateBest.ToString())
                                .Element("Value").Value;
            // .Value gives the element's text content as a string, with no parsing or trimming, so
            // numbers stay as text in the list and any conversion is left to whoever reads it.
            ls.Add(tmpdata);
            // tmpdata is pointed at a new object instead of being edited again, so the entry just
            // added keeps its own ItemID and Value.
            tmpdata = new ViewItemData();
            // Each Display ID is the odd number right after its setting's Value ID; here Value
            // 10046 pairs with Display 10047.
            tmpdata.ItemID = 10047;
            // The same child element is found a second time by name instead of being kept in a
            // variable. Both lookups return the first child with that name, so a later element
            // with a duplicate name is ignored.
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_PixelPositiveRateBest.ToString())
                                .Element("Display").Value;
            ls.Add(tmpdata);

            // OptionNumberCatch_PixelPositiveRateBetter
            tmpdata = new ViewItemData();
            // PixelPositiveRateBetter is the second setting (k = 1), so its IDs are 10046 + 2 =
            // 10048 and 10049.
            tmpdata.ItemID = 10048;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_PixelPositiveRateBetter.ToString())
                                .Element("Value").Value;
            ls.Add(tmpdata);
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10049;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_PixelPositiveRateBetter.ToString())
                                .Element("Display").Value;
            ls.Add(tmpdata);

            // OptionNumberCatch_PlateTiltLimit
            tmpdata = new ViewItemData();
            // PlateTiltLimit has no Best or Better suffix but still takes a pair of IDs, 10050 and
            // 10051. Every setting block uses exactly two IDs, whatever its name.
            tmpdata.ItemID = 10050;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_PlateTiltLimit.ToString())
                                .Element("Value").Value;
            ls.Add(tmpdata);
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10051;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_PlateTiltLimit.ToString())
                                .Element("Display").Value;
            ls.Add(tmpdata);

            // OptionNumberCatch_PlateTiltLimitBest
            tmpdata = new ViewItemData();
            // The Best and Better forms of a setting are separate XML elements with separate ID
            // pairs; nothing here compares or links their values.
            tmpdata.ItemID = 10052;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_PlateTiltLimitBest.ToString())
                                .Element("Value").Value;
            ls.Add(tmpdata);
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10053;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_PlateTiltLimitBest.ToString())
                                .Element("Display").Value;
            ls.Add(tmpdata);

            // OptionNumberCatch_PlateTiltLimitBetter
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10054;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_PlateTiltLimitBetter.ToString())
                                .Element("Value").Value;
            ls.Add(tmpdata);
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10055;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_PlateTiltLimitBetter.ToString())
                                .Element("Display").Value;
            ls.Add(tmpdata);


            // OptionNumberCatch_BrightnessDifferenceRatioBest
            tmpdata = new ViewItemData();
            // BrightnessDifferenceRatioBest is the fifth setting (k = 4), giving 10046 + 8 =
            // 10054. That is already taken by PlateTiltLimitBetter, so the literal here continues
            // the running count at 10056. Keep to that count, not to this formula, if settings are
            // reordered.
            tmpdata.ItemID = 10056;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_BrightnessDifferenceRatioBest.ToString())
                                .Element("Value").Value;
            ls.Add(tmpdata);
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10057;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_BrightnessDifferenceRatioBest.ToString())
                                .Element("Display").Value;
            ls.Add(tmpdata);

            // OptionNumberCatch_BrightnessDifferenceRatioBetter
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10058;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_BrightnessDifferenceRatioBetter.ToString())
                                .Element("Value").Value;
            ls.Add(tmpdata);
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10059;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_BrightnessDifferenceRatioBetter.ToString())
                                .Element("Display").Value;
            ls.Add(tmpdata);


            // OptionNumberCatch_DetectionAreaRateBest
            tmpdata = new ViewItemData();
            // DetectionAreaRateBest and DetectionAreaRateBetter are different elements from
            // DetectionAreaRate, which is read further down at 10078; all three must exist as
            // their own children of root.
            tmpdata.ItemID = 10060;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_DetectionAreaRateBest.ToString())
                                .Element("Value").Value;
            ls.Add(tmpdata);
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10061;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_DetectionAreaRateBest.ToString())
                                .Element("Display").Value;
            ls.Add(tmpdata);

            // OptionNumberCatch_DetectionAreaRateBetter
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10062;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_DetectionAreaRateBetter.ToString())
                                .Element("Value").Value;
            ls.Add(tmpdata);
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10063;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_DetectionAreaRateBetter.ToString())
                                .Element("Display").Value;
            ls.Add(tmpdata);


            // OptionNumberCatch_NumberOfRecognitionResultsBest
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10064;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_NumberOfRecognitionResultsBest.ToString())
                                .Element("Value").Value;
            ls.Add(tmpdata);
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10065;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_NumberOfRecognitionResultsBest.ToString())
                                .Element("Display").Value;
            ls.Add(tmpdata);

            // OptionNumberCatch_NumberOfRecognitionResultsBetter
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10066;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_NumberOfRecognitionResultsBetter.ToString())
                                .Element("Value").Value;
            ls.Add(tmpdata);
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10067;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_NumberOfRecognitionResultsBetter.ToString())
                                .Element("Display").Value;
            ls.Add(tmpdata);


            // OptionNumberCatch_RecognitionResultAgreementRateBest
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10068;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_RecognitionResultAgreementRateBest.ToString())
                                .Element("Value").Value;
            ls.Add(tmpdata);
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10069;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_RecognitionResultAgreementRateBest.ToString())
                                .Element("Display").Value;
            ls.Add(tmpdata);

            // OptionNumberCatch_RecognitionResultAgreementRateBetter
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10070;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_RecognitionResultAgreementRateBetter.ToString())
                                .Element("Value").Value;
            ls.Add(tmpdata);
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10071;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_RecognitionResultAgreementRateBetter.ToString())
                                .Element("Display").Value;
            ls.Add(tmpdata);


            // OptionNumberCatch_PlateWidthJudgmentConditions
            tmpdata = new ViewItemData();
            // The three JudgmentCondition settings for plate width, plate tilt and luminance
            // difference use IDs 10072 to 10077. They are read exactly like the numeric settings,
            // and their text is passed on without any interpretation here.
            tmpdata.ItemID = 10072;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_PlateWidthJudgmentConditions.ToString())
                                .Element("Value").Value;
            ls.Add(tmpdata);
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10073;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_PlateWidthJudgmentConditions.ToString())
                                .Element("Display").Value;
            ls.Add(tmpdata);

            // OptionNumberCatch_PlateTiltJudgmentConditions
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10074;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_PlateTiltJudgmentConditions.ToString())
                                .Element("Value").Value;
            ls.Add(tmpdata);
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10075;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_PlateTiltJudgmentConditions.ToString())
                                .Element("Display").Value;
            ls.Add(tmpdata);

            // OptionNumberCatch_LuminanceDifferenceJudgmentCondition
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10076;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_LuminanceDifferenceJudgmentCondition.ToString())
                                .Element("Value").Value;
            ls.Add(tmpdata);
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10077;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_LuminanceDifferenceJudgmentCondition.ToString())
                                .Element("Display").Value;
            ls.Add(tmpdata);


            // OptionNumberCatch_DetectionAreaRate
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10078;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_DetectionAreaRate.ToString())
                                .Element("Value").Value;
            ls.Add(tmpdata);
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10079;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_DetectionAreaRate.ToString())
                                .Element("Display").Value;
            ls.Add(tmpdata);


            // OptionNumberCatch_LineTheTedianOfTheDetectionAreaStates
            tmpdata = new ViewItemData();
            // The element name is the member name as spelled,
            // LineTheTedianOfTheDetectionAreaStates, so the XML file must use that exact spelling
            // for this lookup to succeed.
            tmpdata.ItemID = 10080;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_LineTheTedianOfTheDetectionAreaStates.ToString())
                                .Element("Value").Value;
            ls.Add(tmpdata);
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10081;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_LineTheTedianOfTheDetectionAreaStates.ToString())
                                .Element("Display").Value;
            ls.Add(tmpdata);


            // OptionNumberCatch_DataDeDetectedDisplayedStates
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10082;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_DataDeDetectedDisplayedStates.ToString())
                                .Element("Value").Value;
            ls.Add(tmpdata);
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10083;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_DataDeDetectedDisplayedStates.ToString())
                                .Element("Display").Value;
            ls.Add(tmpdata);

            // OptionNumberCatch_SavedProjectName
            tmpdata = new ViewItemData();
            // SavedProjectName is read the same way as the numeric settings. Its text reaches the
            // list as parsed, with XML entities such as &amp; already decoded.
            tmpdata.ItemID = 10084;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_SavedProjectName.ToString())
                                .Element("Value").Value;
            ls.Add(tmpdata);
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10085;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_SavedProjectName.ToString())
                                .Element("Display").Value;
            ls.Add(tmpdata);

            // OptionNumberCatch_MaximumNumberatchDetectionTime
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10086;
            // Again the element name is the member name exactly as spelled,
            // MaximumNumberatchDetectionTime, and the file must match it.
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_MaximumNumberatchDetectionTime.ToString())
                                .Element("Value").Value;
            ls.Add(tmpdata);
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10087;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_MaximumNumberatchDetectionTime.ToString())
                                .Element("Display").Value;
            ls.Add(tmpdata);

            // OptionNumberCatch_DataLossRate
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10088;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_DataLossRate.ToString())
                                .Element("Value").Value;
            ls.Add(tmpdata);
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10089;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_DataLossRate.ToString())
                                .Element("Display").Value;
            ls.Add(tmpdata);


            // OptionNumberCatch_PlatePositionViewColorAccomplishR
            tmpdata = new ViewItemData();
            // The Accomplish, Unaccomplish and Background groups each use three separate R, G and
            // B settings. Together that makes nine settings and eighteen entries, from 10090 to
            // 10107. No check here limits the components to any range.
            tmpdata.ItemID = 10090;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_PlatePositionViewColorAccomplishR.ToString())
                                .Element("Value").Value;
            ls.Add(tmpdata);
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10091;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_PlatePositionViewColorAccomplishR.ToString())
                                .Element("Display").Value;
            ls.Add(tmpdata);

            // OptionNumberCatch_PlatePositionViewColorAccomplishG
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10092;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_PlatePositionViewColorAccomplishG.ToString())
                                .Element("Value").Value;
            ls.Add(tmpdata);
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10093;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_PlatePositionViewColorAccomplishG.ToString())
                                .Element("Display").Value;
            ls.Add(tmpdata);

            // OptionNumberCatch_PlatePositionViewColorAccomplishB
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10094;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_PlatePositionViewColorAccomplishB.ToString())
                                .Element("Value").Value;
            ls.Add(tmpdata);
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10095;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_PlatePositionViewColorAccomplishB.ToString())
                                .Element("Display").Value;
            ls.Add(tmpdata);


            // OptionNumberCatch_PlatePositionViewColorUnaccomplishR
            tmpdata = new ViewItemData();
            // The Unaccomplish group starts at the 26th setting (k = 25), so its R component takes
            // 10046 + 50 = 10096.
            tmpdata.ItemID = 10096;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_PlatePositionViewColorUnaccomplishR.ToString())
                                .Element("Value").Value;
            ls.Add(tmpdata);
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10097;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_PlatePositionViewColorUnaccomplishR.ToString())
                                .Element("Display").Value;
            ls.Add(tmpdata);

            // OptionNumberCatch_PlatePositionViewColorUnaccomplishG
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10098;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_PlatePositionViewColorUnaccomplishG.ToString())
                                .Element("Value").Value;
            ls.Add(tmpdata);
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10099;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_PlatePositionViewColorUnaccomplishG.ToString())
                                .Element("Display").Value;
            ls.Add(tmpdata);

            // OptionNumberCatch_PlatePositionViewColorUnaccomplishB
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10100;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_PlatePositionViewColorUnaccomplishB.ToString())
                                .Element("Value").Value;
            ls.Add(tmpdata);
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10101;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_PlatePositionViewColorUnaccomplishB.ToString())
                                .Element("Display").Value;
            ls.Add(tmpdata);


            // OptionNumberCatch_PlatePositionViewBackgroundR
            tmpdata = new ViewItemData();
            // The Background group follows straight on from Unaccomplish, starting at k = 28, so
            // its R component takes 10046 + 56 = 10102.
            tmpdata.ItemID = 10102;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_PlatePositionViewBackgroundR.ToString())
                                .Element("Value").Value;
            ls.Add(tmpdata);
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10103;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_PlatePositionViewBackgroundR.ToString())
                                .Element("Display").Value;
            ls.Add(tmpdata);

            // OptionNumberCatch_PlatePositionViewBackgroundG
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10104;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_PlatePositionViewBackgroundG.ToString())
                                .Element("Value").Value;
            ls.Add(tmpdata);
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10105;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_PlatePositionViewBackgroundG.ToString())
                                .Element("Display").Value;
            ls.Add(tmpdata);

            // OptionNumberCatch_PlatePositionViewBackgroundB
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10106;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_PlatePositionViewBackgroundB.ToString())
                                .Element("Value").Value;
            ls.Add(tmpdata);
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10107;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_PlatePositionViewBackgroundB.ToString())
                                .Element("Display").Value;
            ls.Add(tmpdata);


            // OptionNumberCatch_PlatePositionViewLineThickness
            tmpdata = new ViewItemData();
            // LineThickness is setting k = 31, so its pair is 10046 + 62 = 10108 and 10109.
            tmpdata.ItemID = 10108;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_PlatePositionViewLineThickness.ToString())
                                .Element("Value").Value;
            ls.Add(tmpdata);
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10109;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_PlatePositionViewLineThickness.ToString())
                                .Element("Display").Value;
            ls.Add(tmpdata);


            // OptionNumberCatch_PlatePositionViewTransmittance
            tmpdata = new ViewItemData();
            // Transmittance is the last setting (k = 32), so its IDs, 10110 and 10111, are the
            // highest. A new setting added after it would take 10112 and 10113 to keep the
            // sequence unbroken, and its element would have to exist in the file.
            tmpdata.ItemID = 10110;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_PlatePositionViewTransmittance.ToString())
                                .Element("Value").Value;
            ls.Add(tmpdata);
            tmpdata = new ViewItemData();
            tmpdata.ItemID = 10111;
            tmpdata.Value = root.Element(Define.ItemID.OptionNumberCatch_PlatePositionViewTransmittance.ToString())
                                .Element("Display").Value;
            ls.Add(tmpdata);

            #endregion

            // When this line is reached the list holds exactly 66 entries, two per setting. Any
            // failed lookup above throws out of the method, so a shorter list is never returned.
            return ls;
        }

    }
}

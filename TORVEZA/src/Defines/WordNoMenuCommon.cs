namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// ナンバーキャッチのオプション設定画面（OptionNumberCatchViewModel）の文言ID
    /// </summary>
    public enum WordNoMenuCommon
    {
        /// <summary>画素数の適正率（最良）</summary>
        PlateDiagnosisPixelPositiveRateBest = 13981201,
        /// <summary>画素数の適正率（良）</summary>
        PlateDiagnosisPixelPositiveRateBetter = 13981202,
        /// <summary>プレートの傾きの上限</summary>
        PlateDiagnosisPlateTiltLimit = 13981203,
        /// <summary>プレートの傾きの適正率（最良）</summary>
        PlateDiagnosisPlateTiltLimitBest = 13981204,
        /// <summary>プレートの傾きの適正率（良）</summary>
        PlateDiagnosisPlateTiltLimitBetter = 13981205,
        /// <summary>輝度差の適正率（最良）</summary>
        PlateDiagnosisBrightnessDifferenceRatioBest = 13981206,
        /// <summary>輝度差の適正率（良）</summary>
        PlateDiagnosisBrightnessDifferenceRatioBetter = 13981207,
        /// <summary>検出エリアの内率（最良）</summary>
        PlateDiagnosisDetectionAreaRateBest = 13981208,
        /// <summary>検出エリアの内率（良）</summary>
        PlateDiagnosisDetectionAreaRateBetter = 13981209,
        /// <summary>認識結果数（最良）</summary>
        PlateDiagnosisNumberOfRecognitionResultsBest = 13981210,
        /// <summary>認識結果数（良）</summary>
        PlateDiagnosisNumberOfRecognitionResultsBetter = 13981211,
        /// <summary>認識結果の一致率（最良）</summary>
        PlateDiagnosisRecognitionResultAgreementRateBest = 13981212,
        /// <summary>認識結果の一致率（良）</summary>
        PlateDiagnosisRecognitionResultAgreementRateBetter = 13981213,
        /// <summary>プレート幅の判定条件</summary>
        PlateDiagnosisPlateWidthJudgmentConditions = 13981214,
        /// <summary>プレートの傾きの判定条件</summary>
        PlateDiagnosisPlateTiltJudgmentConditions = 13981215,
        /// <summary>輝度差の判定条件</summary>
        PlateDiagnosisLuminanceDifferenceJudgmentCondition = 13981216,
        /// <summary>検出エリアの内率（水平）</summary>
        PlateDiagnosisDetectionAreaRateHorizontal = 13981217,
        /// <summary>検出エリアの内率（垂直）</summary>
        PlateDiagnosisDetectionAreaRateVertical = 13981218,
        /// <summary>検出エリアの中央線の表示</summary>
        PlateDiagnosisLineTheTedianOfTheDetectionAreaStates = 13981219,
        /// <summary>検出データの表示</summary>
        PlateDiagnosisDataDeDetectedDisplayedStates = 13981220,
        /// <summary>エリアの判定指標</summary>
        PlateDiagnosisZoneADecisionIndex = 13981221,
        /// <summary>許容データ間隔</summary>
        PlateDiagnosisAllowableDataInterval = 13981222,
        /// <summary>保存するプロジェクト名</summary>
        PlateDiagnosisSavedProjectName = 13981223,
        /// <summary>ナンバーキャッチの最大検出時間</summary>
        PlateDiagnosisMaximumNumberatchDetectionTime = 13981224,
        /// <summary>データ欠損率（ナンバーキャッチ確認画面と同じ 50130）</summary>
        PlateDiagnosisDataLossRate = 50130,
        /// <summary>率の入力範囲の説明</summary>
        PlateDiagnosisRateDescription = 13981225,
        /// <summary>角度の入力範囲の説明</summary>
        SetIpAddress_Input_range_label = 13981226,
        /// <summary>表示状態の説明</summary>
        PlateDiagnosisAreaStatesDescription = 13981227,
        /// <summary>プロジェクト名の説明</summary>
        PlateDiagnosisSavedProjectNameDescription = 13981228,
        /// <summary>検出時間の説明</summary>
        PlateDiagnosisDetectionTimeDescription = 13981229,
        /// <summary>位置確認画面の色（達成）</summary>
        PlateDiagnosisColorAccomplishTitle = 13981230,
        /// <summary>位置確認画面の色（未達成）</summary>
        PlateDiagnosisColorUnaccomplishTitle = 13981231,
        /// <summary>位置確認画面の背景色</summary>
        PlateDiagnosisBackgroundTitle = 13981232,
        /// <summary>線の太さ</summary>
        PlateDiagnosisLineThicknessTitle = 13981233,
        /// <summary>青の入力範囲の説明</summary>
        PlateDiagnosisColorBlueDescription = 13981234,
        /// <summary>赤の入力範囲の説明</summary>
        PlateDiagnosisColorRedDescription = 13981235,
        /// <summary>白の入力範囲の説明</summary>
        PlateDiagnosisColorWhiteDescription = 13981236,
        /// <summary>線の太さの入力範囲の説明</summary>
        PlateDiagnosisLineThicknessDescription = 13981237,
        /// <summary>検出エリアの内率の説明</summary>
        PlateDiagnosisDetectionAreaRateDescription = 13981238,
        /// <summary>透過率</summary>
        PlateDiagnosisTransmittanceTitle = 13981239,
        /// <summary>OK（オプション画面の OK ボタンと同じ AcCommon.WORD.ID.WO_11140_001）</summary>
        Common_ok = 11140001,
        /// <summary>設定を保存するボタンのツールチップ</summary>
        TreeViewTootipSaveSetting = 13981241,
    }
}

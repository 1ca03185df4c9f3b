/*
 * The root record that gathers every strategy section, with no logic of its own. Feature switches
 * are held as ints (Quest_enable, UFO_Enable, DailyChallenge_enable and others). Ads, offers,
 * words, the wheel and skip level each have a nested bean from this namespace. A/B test sections
 * appear either as nested beans or as bare strings with z-prefixed names.
 */
using System;

namespace Server.Data
{
    // Strategy settings read by NewCelue.
    [Serializable]
    public class StrategiesBean
    {
        public VideoBean Video;
        public ReviewBean Review;
        public int Quest_enable;
        public int UFO_Enable;
        public UFOLevelsBean UFO_Levels;
        public int LetterHints_enable;
        public int Facebook_enable;
        public int AskFriends_enable;
        public PopupitemBean AskFriends_words;
        public RemoveADSBean RemoveADS;
        public FullScreenADSBean FullScreenADS;
        public string Test_FADStartLevel_Country;
        public TestScreenAdsBean Test_FullADS;
        public Test55ScreenAdsBean Test_55_FullADS;
        public BonusWordBean BonusWord;
        public TestVideoBean Test_Video;
        public SpecialOfferBean SpecialOffer;
        /// <summary>
        /// This has the same type as SpecialOffer, so getValue maps group numbers to lists in
        /// exactly the same way for both sections.
        /// </summary>
        public SpecialOfferBean Special_Offer_LargePayUser;
        public SpecialWordBean SpecialWord;
        public NotificationBean Notification;
        public UserTypesBean User_type;
        public LuckyWheelBean LuckyWheel;
        public SkiplevelBean SkipLevel;
        public int Test_India_HintDiscount_V4_6;
        public int DailyChallenge_enable;
        public TestHintPirceBean Test_HintPirce;
        public string zTest_Words_V5_1;
        public TestItemsBean Test_Items;
        public SpecialOfferTimeTestBean SpecialOfferTime_Test;
        public string zTest_5_2VS4_3;
        public string zTest_5_2Music;
        public string zTest_5_5Levels_ADS;
        public string zTest_V5_5_ADicon;
        public int Level_English_enable;
        public int Level_English_enable_NEW;
        public Test_55_HintPirceBean Test_55_HintPirce;
        public Test_55_VideoBean Test_55_Video;
    }
}

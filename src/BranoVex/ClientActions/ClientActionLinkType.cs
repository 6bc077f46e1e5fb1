namespace BranoVex.ClientActions
{
    /// <summary>
    /// Values may be stored or sent as numbers, so order matters and new entries go only before the
    /// reserved block.
    /// </summary>
    public enum ClientActionLinkType
    {
        /// <summary>
        /// do nothing
        /// </summary>
        NONE,
        /// <summary>
        /// open a url on external browser        
        /// parameters[0]: link url 
        /// </summary>
        OPEN_URL,
        /// <summary>
        /// go to avatar selection screen
        /// </summary>
        AVATAR_SELECTION,
        /// <summary>
        /// go to IAP popup
        /// </summary>
        IAP_POPUP,
        /// <summary>
        /// open purchase flow from IAP
        /// </summary>
        IAP_PURCHASE,
        /// <summary>
        /// open sales popup
        /// </summary>
        SALE_POPUP,
        /// <summary>
        /// go to free chips ads popup
        /// </summary>
        FREE_CHIPS_POPUP,
        /// <summary>
        /// go to FB fan page
        /// </summary>
        FB_FAN_PAGE,
        /// <summary>
        /// go to invite friends screen
        /// </summary>
        INVITE_FRIENDS,
        /// <summary>
        /// start a game
        /// </summary>
        NEW_GAME,
        /// <summary>
        /// go to sweepstakes map screen
        /// </summary>
        SWEEPSTAKES,

        //make sure the reserved areas below don't conflict with new features.
        //new feature should be inserted before RESERVED_IN_1400_1
        //do not rename or delete RESERVED_IN_1400


        RESERVED_IN_1400_1,
        /// <summary>
        /// The reserved entries hold numeric slots in place, so values after them keep their
        /// numbers.
        /// </summary>
        RESERVED_IN_1400_2,
        RESERVED_IN_1400_3,
        RESERVED_IN_1400_4,
        RESERVED_IN_1400_5,
        RESERVED_IN_1400_6,
        RESERVED_IN_1400_7,
        RESERVED_IN_1400_8,
        RESERVED_IN_1400_9,
        RESERVED_IN_1400_10,
        RESERVED_IN_1400_11,
        RESERVED_IN_1400_12,
        RESERVED_IN_1400_13,
        RESERVED_IN_1400_14,
        RESERVED_IN_1400_15,
        RESERVED_IN_1400_16,
        RESERVED_IN_1400_17,
        RESERVED_IN_1400_18,
        RESERVED_IN_1400_19,
        RESERVED_IN_1400_20,
        RESERVED_IN_1400_21,
        RESERVED_IN_1400_22,
        RESERVED_IN_1400_23,
        RESERVED_IN_1400_24,
        RESERVED_IN_1400_25,
        RESERVED_IN_1400_26,
        RESERVED_IN_1400_27,
        RESERVED_IN_1400_28,
        RESERVED_IN_1400_29,
        RESERVED_IN_1400_30,
        RESERVED_IN_1400_31,
        RESERVED_IN_1400_32,
        RESERVED_IN_1400_33,
        RESERVED_IN_1400_34,
        RESERVED_IN_1400_35,
        RESERVED_IN_1400_36,
        RESERVED_IN_1400_37,
        RESERVED_IN_1400_38,
        RESERVED_IN_1400_39,
        RESERVED_IN_1400_40,
        RESERVED_IN_1400_41,
        RESERVED_IN_1400_42,
        RESERVED_IN_1400_43,
        RESERVED_IN_1400_44,
        RESERVED_IN_1400_45,
        RESERVED_IN_1400_46,
        RESERVED_IN_1400_47,
        RESERVED_IN_1400_48,
        RESERVED_IN_1400_49,
        RESERVED_IN_1400_50,
        RESERVED_IN_1400_51,
        RESERVED_IN_1400_52,
        RESERVED_IN_1400_53,
        RESERVED_IN_1400_54,
        RESERVED_IN_1400_55,
        RESERVED_IN_1400_56,
        RESERVED_IN_1400_57,
        RESERVED_IN_1400_58,
        RESERVED_IN_1400_59,
        RESERVED_IN_1400_60,
        RESERVED_IN_1400_61,
        RESERVED_IN_1400_62,
        RESERVED_IN_1400_63,
        RESERVED_IN_1400_64,
        RESERVED_IN_1400_65,
        RESERVED_IN_1400_66,
        RESERVED_IN_1400_67,
        RESERVED_IN_1400_68,
        RESERVED_IN_1400_69,
        RESERVED_IN_1400_70,
        RESERVED_IN_1400_71,
        RESERVED_IN_1400_72,
        RESERVED_IN_1400_73,
        RESERVED_IN_1400_74,
        RESERVED_IN_1400_75,
        RESERVED_IN_1400_76,
        RESERVED_IN_1400_77,
        RESERVED_IN_1400_78,
        RESERVED_IN_1400_79,
        RESERVED_IN_1400_80,
        RESERVED_IN_1400_81,
        RESERVED_IN_1400_82,
        RESERVED_IN_1400_83,
        RESERVED_IN_1400_84,
        RESERVED_IN_1400_85,
        RESERVED_IN_1400_86,
        RESERVED_IN_1400_87,
        RESERVED_IN_1400_88,
        RESERVED_IN_1400_89,
        RESERVED_IN_1400_90,
        RESERVED_IN_1400_91,
        RESERVED_IN_1400_92,
        RESERVED_IN_1400_93,
        RESERVED_IN_1400_94,
        RESERVED_IN_1400_95,
        RESERVED_IN_1400_96,
        RESERVED_IN_1400_97,
        RESERVED_IN_1400_98,
        RESERVED_IN_1400_99,
        RESERVED_IN_1400_100
    }
}

/*
 * Fills the packet registry with every Teen Patti packet type, pairing each with an integer code
 * passed to the inherited RegisterPacket. The codes run without gaps from 0 to 232, one per line,
 * so a type's code equals its position in the list. The list mixes CM_ and SM_ types, other types
 * such as Card or GamerInfo, and entries whose names carry REMOVED or OLD; all of them share the
 * one numbering. Changing the list only by appending at the end leaves every existing pairing as
 * it is.
 */
using BranoVex.Network.Packets;
using TeenPatti.Network.Packets;

namespace TeenPatti.Network
{
	/// <summary>
	/// Adds nothing beyond the RegisterPackets override, so the rest of its behaviour is inherited
	/// from PacketFactoryImpl.
	/// </summary>
	public class TeenPattiPacketFactory : PacketFactoryImpl
	{
		/// <summary>
		/// Codes are tied to types only by the literal written in each call, so inserting a line in
		/// the middle does not renumber later entries. Giving a new type a code that is already
		/// listed would break the one-code-per-type pattern the list keeps. Worked case: a packet
		/// appended after CM_ADDITIONAL_IDS should take 233.
		/// </summary>
		protected override void RegisterPackets()
		{
			// Code 0 belongs to ActiveSideShowData; the list follows no alphabetical or prefix
			// grouping, so a type's code can only be found by reading this list.
			RegisterPacket<ActiveSideShowData>(0);
			RegisterPacket<SM_BATCHED_PACKET>(1);
			// REMOVED_BotSeat_V103 still holds code 2; because every later literal is fixed,
			// deleting this line would leave 2 unassigned rather than shifting the entries after
			// it.
			RegisterPacket<REMOVED_BotSeat_V103>(2);
			RegisterPacket<OLD_CM_BET_1300>(3);
			RegisterPacket<CM_CHANGE_AVATAR>(4);
			RegisterPacket<OLD_CM_CREATE_PRIVATE_TABLE_1200>(5);
			RegisterPacket<OLD_CM_DEVICE_AUTH_V105>(6);
			RegisterPacket<OLD_CM_FACEBOOK_AUTH_V105>(7);
			RegisterPacket<OLD_CM_FB_INVITES_REQUEST>(8);
			RegisterPacket<CM_FOLD>(9);
			RegisterPacket<CM_FRIEND_INVITATION_RESPONSE>(10);
			RegisterPacket<CM_GAME_REQUEST_RESPONSE>(11);
			RegisterPacket<CM_GOOGLE_APP_PURCHASE>(12);
			RegisterPacket<CM_LEAVE_TABLE>(13);
			RegisterPacket<CM_PROFILE_REQUEST>(14);
			RegisterPacket<CM_REGISTER_DEVICE_PUSH_NOTIFICATION>(15);
			RegisterPacket<CM_REMOVE_FRIEND>(16);
			RegisterPacket<REMOVED_CM_REPORT_NEW_FB_FRIENDS_V103>(17);
			RegisterPacket<CM_REQUEST_JOIN_GAME_V103>(18);
			RegisterPacket<CM_REQUEST_LEADERBOARD>(19);
			RegisterPacket<CM_SEE_CARDS>(20);
			RegisterPacket<CM_SEND_FRIEND_INVITATION>(21);
			RegisterPacket<CM_SEND_GAME_REQUEST>(22);
			RegisterPacket<CM_SEND_CHAT_MESSAGE_TO_TABLE>(23);
			RegisterPacket<CM_SHOW>(24);
			RegisterPacket<CM_SIDE_SHOW>(25);
			RegisterPacket<CM_SIDE_SHOW_RESPONSE>(26);
			RegisterPacket<CM_TEENPATTI_GAME_BASE_PACKET>(27);
			// Card and the other types from here through SeatHand carry no CM_ or SM_ prefix, yet
			// they draw codes from the same sequence as the prefixed ones.
			RegisterPacket<Card>(28);
			RegisterPacket<FriendData>(29);
			RegisterPacket<FriendDataStats>(30);
			RegisterPacket<REMOVED_FriendJoinedTableNotification>(31);
			RegisterPacket<REMOVED_FriendNotification>(32);
			RegisterPacket<REMOVED_FriendOnlineEventNotification>(33);
			// Written with its full namespace so the name binds to
			// TeenPatti.Network.Packets.GameRequest rather than to any other GameRequest visible
			// through the using directives.
			RegisterPacket<TeenPatti.Network.Packets.GameRequest>(34);
			RegisterPacket<GamerInfo>(35);
			RegisterPacket<LeaderBoardPlayer>(36);
			RegisterPacket<REMOVED_Notification>(37);
			RegisterPacket<PING>(38);
			RegisterPacket<PONG>(39);
			RegisterPacket<PlayerInfoPacketData>(40);
			RegisterPacket<REMOVED_PlayerSeat_V103>(41);
			RegisterPacket<PublicPlayerStats>(42);
			RegisterPacket<SM_ACCEPT_GAME_REQUEST_RESPONSE>(43);
			RegisterPacket<SM_AUTH_RESPONSE>(44);
			RegisterPacket<SM_BET>(45);
			RegisterPacket<SM_CHARACTER_CREATION_REWARD>(46);
			RegisterPacket<SM_CHIPS_UPDATED_OLD>(47);
			RegisterPacket<SM_CONNECTION_CLOSED>(48);
			RegisterPacket<SM_CONNECT_TO_FACEBOOK_RESULT>(49);
			RegisterPacket<SM_DAILY_REWARD>(50);
			RegisterPacket<SM_END_OF_BLINDS>(51);
			RegisterPacket<SM_FB_INVITE_RESPONSE>(52);
			RegisterPacket<SM_FOLDED>(53);
			RegisterPacket<SM_FRIEND_ACCEPTED_INVITATION>(54);
			RegisterPacket<SM_FRIEND_INFO>(55);
			RegisterPacket<SM_FRIEND_INVITATION>(56);
			RegisterPacket<SM_FULL_GAME_STATE>(57);
			RegisterPacket<SM_GAME_BONUS>(58);
			// SM_GAME_FINISHED_REMOVED_IN_1400 keeps 59 while SM_GAME_FINISHED sits at 161, and
			// SM_GAMER_STATUS_CHANGED_REMOVED_IN_1400 keeps 107 while SM_GAMER_STATUS_CHANGED sits
			// at 163. In both pairs the two are separate types with separate codes, so neither
			// code depends on the other.
			RegisterPacket<SM_GAME_FINISHED_REMOVED_IN_1400>(59);
			RegisterPacket<SM_GAME_REQUESTS>(60);
			RegisterPacket<SM_GAME_START>(61);
			RegisterPacket<SM_PURCHASE_RESPONSE>(62);
			RegisterPacket<SM_INIT>(63);
			RegisterPacket<SM_INSUFFICIENT_TABLE_BALANCE>(64);
			RegisterPacket<SM_MY_CARDS>(65);
			RegisterPacket<SM_NEW_TABLE_SEAT>(66);
			RegisterPacket<SM_NOTIFICATION>(67);
			RegisterPacket<SM_PLAYER_INFO>(68);
			RegisterPacket<SM_PLAYER_SAW_CARDS>(69);
			RegisterPacket<SM_POT_OVERFLOW>(70);
			RegisterPacket<SM_PROFILE_RESPONSE>(71);
			RegisterPacket<SM_PUBLIC_CHAT_MESSAGE>(72);
			RegisterPacket<SM_REMOVED_FROM_TABLE_TIMEDOUT>(73);
			RegisterPacket<SM_REMOVE_FRIEND>(74);
			RegisterPacket<SM_REMOVE_TABLE_SEAT>(75);
			RegisterPacket<SM_REQUEST_RESPONSE>(76);
			RegisterPacket<SM_RESPONSE_LEADERBOARD>(77);
			RegisterPacket<SM_SHOW_RESULT_REMOVED_IN_1400>(78);
			RegisterPacket<SM_SIDE_SHOW_ACCEPTED>(79);
			RegisterPacket<SM_SIDE_SHOW_ACCEPTED_DETAILS>(80);
			RegisterPacket<SM_SIDE_SHOW_REJECTED>(81);
			RegisterPacket<SM_SIDE_SHOW_REQUESTED>(82);
			RegisterPacket<SM_STATS_UPDATED>(83);
			RegisterPacket<SM_TABLE_INFO>(84);
			RegisterPacket<SM_TABLE_UPDATE_INFO>(85);
			RegisterPacket<SM_TIMED_OUT>(86);
			RegisterPacket<SM_TURN_START>(87);
			RegisterPacket<SeatHand>(88);
			RegisterPacket<SideShowData>(89);
			RegisterPacket<REMOVED_TableSeat_V103>(90);
			RegisterPacket<TableSeatPacketData>(91);
			RegisterPacket<TeenpattiGameConfig>(92);
			RegisterPacket<TeenpattiHand>(93);
			RegisterPacket<CM_ITUNES_VERIFY_TRANSACTION>(94);
			RegisterPacket<CM_REQUEST_JOIN_GAME>(95);
			RegisterPacket<SM_CONFIG>(96);
			RegisterPacket<SM_SET_SHUTDOWN_STATE>(97);
			RegisterPacket<SM_VIP_BADGE>(98);
			RegisterPacket<CM_COLLECT_TREASURE_CHEST>(99);
			RegisterPacket<SM_TREASURE_CHEST_COLLECTION_FAILED>(100);
			RegisterPacket<SM_TREASURE_CHEST_COLLECTION_SUCCESS>(101);
			RegisterPacket<SM_TREASURE_CHEST_TIME>(102);
			RegisterPacket<CM_RATED_APP>(103);
			RegisterPacket<DailyRewardConfigPacketData>(104);
			RegisterPacket<DayConfigPacketData>(105);
			RegisterPacket<SM_CHIPS_BALANCE_FOR_TABLE>(106);
			RegisterPacket<SM_GAMER_STATUS_CHANGED_REMOVED_IN_1400>(107);
			RegisterPacket<SM_ONE_TIME_BONUSES_STATUS>(108);
			RegisterPacket<SM_RATED_APP_FAILED>(109);
			RegisterPacket<SM_RATED_APP_SUCCES>(110);
			RegisterPacket<SM_FRIEND_INVITATION_DENIED>(111);
			RegisterPacket<CM_BUY_GIFT>(112);
			RegisterPacket<CM_CHANGE_DEALER>(113);
			RegisterPacket<CM_TIP_DEALER>(114);
			RegisterPacket<DealerPacketData>(115);
			RegisterPacket<GiftPacketData>(116);
			RegisterPacket<SM_BOUGHT_GIFT>(117);
			RegisterPacket<SM_CHANGE_DEALER_FAILED>(118);
			RegisterPacket<SM_DEALER_CHANGED>(119);
			RegisterPacket<SM_PLAYER_TIPPED_DEALER>(120);
			RegisterPacket<SM_TIP_DEALER_FAILED>(121);
			RegisterPacket<REMOVED_MessageNotification>(122);
			RegisterPacket<SM_SIDESHOW_ENABLED>(123);
			RegisterPacket<CM_DEVICE_AUTH_REMOVED_IN_1400>(124);
			RegisterPacket<CM_FACEBOOK_AUTH_REMOVED_IN_1400>(125);
			RegisterPacket<SM_GOLD_UPDATED>(126);
			RegisterPacket<SM_CHANGED_AVATAR>(127);
			RegisterPacket<SM_EXP_UPDATED>(128);
			RegisterPacket<AvatarPacketData>(129);
			RegisterPacket<SM_AVATARS_CONFIG>(130);
			RegisterPacket<SM_AVATAR_CHANGE_FAIL>(131);
			RegisterPacket<SM_CLIENT_UPDATE_REWARD>(132);
			RegisterPacket<CM_BUY_THEME>(133);
			RegisterPacket<SM_THEMES_CONFIG>(134);
			RegisterPacket<SM_THEME_PURCHASE_RESULT>(135);
			RegisterPacket<ThemePacketData>(136);
			RegisterPacket<CM_CANCEL_JOIN_GAME>(137);
			RegisterPacket<SM_JOIN_GAME_FAILED>(138);
			RegisterPacket<CM_UNLOCK_SALE>(139);
			RegisterPacket<PurchaseConfigPacketData>(140);
			RegisterPacket<SM_PURCHASES_CONFIGURATION>(141);
			RegisterPacket<SM_SALES_CONFIGURATION>(142);
			RegisterPacket<SM_SALE_UNLOCK_FAILED>(143);
			RegisterPacket<SM_UNLOCKED_SALE>(144);
			RegisterPacket<SalePacketData>(145);
			RegisterPacket<SM_FRIEND_PENDING_REQUESTS>(146);
			RegisterPacket<CM_SEND_CHAT_MESSAGE_PRIVATE>(147);
			RegisterPacket<SM_PRIVATE_CHAT_MESSAGE>(148);
			RegisterPacket<CM_MUTE_PLAYER>(149);
			RegisterPacket<CM_UNMUTE_PLAYER>(150);
			RegisterPacket<CM_REPORT_ABUSE>(151);
			RegisterPacket<CM_CREATE_PRIVATE_TABLE>(152);
			RegisterPacket<CM_CHANGE_TABLE_THEME>(153);
			RegisterPacket<SM_TABLE_THEME_CHANGED>(154);
			RegisterPacket<SM_TABLE_THEME_CHANGE_FAILED>(155);
			RegisterPacket<SM_BUY_GIFT_FAILED>(156);
			RegisterPacket<SM_REMOVE_SALE>(157);
			// CM_BET takes 158 while OLD_CM_BET_1300 stays at 3, and SM_CHIPS_UPDATED later takes
			// 206 beside SM_CHIPS_UPDATED_OLD at 47. In each pair the unmarked name sits at a
			// fresh, higher code instead of reusing the marked one's.
			RegisterPacket<CM_BET>(158);
			RegisterPacket<PotAction>(159);
			RegisterPacket<SM_SHOW_REQUESTED>(160);
			RegisterPacket<SM_GAME_FINISHED>(161);
			RegisterPacket<PotResultPacketData>(162);
			RegisterPacket<SM_GAMER_STATUS_CHANGED>(163);
			RegisterPacket<PotInfo>(164);
			RegisterPacket<PrivateTablePacketData>(165);
			RegisterPacket<SM_PRIVATE_TABLES_TEMPLATES>(166);
			RegisterPacket<DealerTemplatePacketData>(167);
			RegisterPacket<GiftTemplatePacketData>(168);
			RegisterPacket<SM_DEALER_TEMPLATES>(169);
			RegisterPacket<SM_GIFT_TEMPLATES>(170);
			RegisterPacket<LevelTemplatePacketData>(171);
			RegisterPacket<SM_LEVEL_TEMPLATES>(172);
			// The three auth entries marked REMOVED_IN_156 occupy 173 to 175, and the unmarked
			// auth names appear at 210 to 212. Earlier marked copies sit at 6 to 7 and 124 to 125,
			// so device auth and Facebook auth each have four separate codes.
			RegisterPacket<CM_AUTH_BASE_REMOVED_IN_156>(173);
			RegisterPacket<CM_DEVICE_AUTH_REMOVED_IN_156>(174);
			RegisterPacket<CM_FACEBOOK_AUTH_REMOVED_IN_156>(175);
			RegisterPacket<ClientActionLinkInfo>(176);
			RegisterPacket<SM_EXECUTE_POT_ACTIONS>(177);
			RegisterPacket<GenericPopupButton>(178);
			RegisterPacket<GenericPopupInfo>(179);
			RegisterPacket<SM_DISPLAY_POPUPS>(180);
			RegisterPacket<SweepStakeInfo>(181);
			RegisterPacket<SweepStakeRankEntry>(182);
			RegisterPacket<SweepStakeRanking>(183);
			RegisterPacket<SweepStakeShortInfo>(184);
			RegisterPacket<CM_REQUEST_SWEEPSTAKE_LIST>(185);
			RegisterPacket<CM_SWEEPSTAKE_DETAILS>(186);
			RegisterPacket<CM_SWEEPSTAKE_RANKING>(187);
			RegisterPacket<SM_SWEEPSTAKE_DETAILS>(188);
			RegisterPacket<SM_SWEEPSTAKE_LIST>(189);
			RegisterPacket<SM_SWEEPSTAKE_RANKING>(190);
			RegisterPacket<SM_NO_SWEEP_STAKES>(191);
			RegisterPacket<CM_JOIN_OTHER_GAME>(192);
			RegisterPacket<SM_JOIN_OTHER_GAME_RESULT>(193);
			RegisterPacket<SM_CONSUME_PUSHNOTIFICATION_KEY>(194);
			RegisterPacket<SM_NOT_ENOUGH_CHIPS_TO_CONTINUE_AT_TABLE>(195);
			RegisterPacket<SM_FRIEND_STATE_CHANGE>(196);
			RegisterPacket<SM_SNG_TEMPLATES>(197);
			RegisterPacket<SngTemplatePD>(198);
			RegisterPacket<CM_CANCEL_SNG_JOIN>(199);
			RegisterPacket<CM_JOIN_SNG>(200);
			RegisterPacket<SM_CURRENT_PLAYER_REMOVED_FROM_SNG>(201);
			RegisterPacket<SM_JOIN_SNG_FAILED>(202);
			RegisterPacket<SM_SNG_WAITING>(203);
			RegisterPacket<SngWaitingPlayerInfo>(204);
			RegisterPacket<SM_SNG_RESULT>(205);
			RegisterPacket<SM_CHIPS_UPDATED>(206);
			RegisterPacket<SM_CREATE_BOOT>(207);
			RegisterPacket<SM_PLAYER_AT_TABLE_CHIPS_UPDATED>(208);
			RegisterPacket<SM_GAME_CONFIG_UPDATE>(209);
			RegisterPacket<CM_AUTH_BASE>(210);
			RegisterPacket<CM_DEVICE_AUTH>(211);
			RegisterPacket<CM_FACEBOOK_AUTH>(212);
			RegisterPacket<ClientVersionHolder>(213);
			RegisterPacket<CM_BOKU_VERIFY_TRANSACTION>(214);
			RegisterPacket<CM_BOKU_PREPARE_PURCHASE>(215);
			RegisterPacket<SM_BOKU_BUY_URL>(216);
			RegisterPacket<SM_BOKU_PREPARE_FAILED>(217);
			RegisterPacket<CM_CLIENT_DETAILS>(218);
			RegisterPacket<CM_USE_CHIPS_BONUS_CODE>(219);
			RegisterPacket<SM_CHIPS_BONUS_CODE_USE_RESULT>(220);
			RegisterPacket<BonusCodeUseFailed>(221);
			RegisterPacket<BonusCodeUseRequest>(222);
			RegisterPacket<CM_REQUEST_FRIEND_TO_PLAY_WITH_INFO>(223);
			RegisterPacket<SM_FRIEND_TO_JOIN_IN_GAME>(224);
			RegisterPacket<SM_GAME_STATE_UPDATE>(225);
			RegisterPacket<CM_QUETTRA_PORTRAIT>(226);
			RegisterPacket<PlayerPortrait>(227);
			RegisterPacket<CM_MAT_ID>(228);
			RegisterPacket<InitConfig>(229);
			RegisterPacket<CM_FB_INVITES_REQUEST>(230);
			RegisterPacket<SM_CLIENT_PURCHASE_REQUIRED>(231);
			// CM_ADDITIONAL_IDS takes the highest code, 232, making 233 registrations in all; the
			// next appended type would take 233 to keep the run unbroken.
			RegisterPacket<CM_ADDITIONAL_IDS>(232);
		}
	}
}

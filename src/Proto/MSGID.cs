/*
 * Declares the numeric message identifiers that protobuf-net maps by value. Each MsgID member
 * carries a ProtoEnum attribute whose Value equals the member's own constant, and the binary
 * encoding carries only that number, so both ends of a connection must agree on every value.
 * Members fall into numbered bands grouped by name, with most requests prefixed C2S and followed
 * by an S2C reply one higher. S2C members with no matching C2S stand alone. Values rise strictly
 * through the list, none repeats, and many ranges between bands are left unused.
 */
using ProtoBuf;
namespace Proto{
    /// <summary>
    /// ProtoContract gives the enum the schema name MsgID, the same as the C# identifier. No base
    /// type is declared, so the underlying type is int. No member has the value 0, so
    /// default(MsgID), a freshly zeroed field, or a cast of 0 holds a value that matches no named
    /// member and falls into the default branch of any switch over MsgID.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {

        /// <summary>
        /// The three C2C members take values 1 to 3, the only values below 50, and they form the
        /// only group with the C2C prefix. Like every value up to 127, they fit in a single varint
        /// byte when written as a protobuf field, while values from 128 through 16383 take two
        /// bytes.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2C_Connect", Value = 1)]
        C2C_Connect = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"C2C_Disconnect", Value = 2)]
        C2C_Disconnect = 2,

        /// <summary>
        /// After C2C_HttpData = 3 the numbering jumps to 50, leaving 4 through 49 unused. New
        /// C2C-style members could take values from that gap without disturbing any existing
        /// number, because no other member uses it.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2C_HttpData", Value = 3)]
        C2C_HttpData = 3,
        /// <summary>
        /// C2S_Min = 50 lies above the three C2C values and below every other member, since the
        /// next value is 51 and all later values are larger. Any comparison of an id against this
        /// member therefore splits the enum into those three C2C members on one side and everything
        /// else on the other.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_Min", Value = 50)]
        C2S_Min = 50,

        /// <summary>
        /// S2C_Code = 51 has no C2S member at 50 or 52 with a matching name, so it stands alone.
        /// The next value is 101, which leaves 52 through 100 unused.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_Code", Value = 51)]
        S2C_Code = 51,
        /// <summary>
        /// From here on, most features appear as a C2S request at value n followed by the S2C
        /// member of the same suffix at n + 1. Here C2S_EnterGame = 101 pairs with S2C_EnterGame =
        /// 102, and C2S_CreatePlayer = 103 with S2C_CreatePlayer = 104. Requests in this band start
        /// on odd numbers, but standalone S2C members later in the list shift that parity.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_EnterGame", Value = 101)]
        C2S_EnterGame = 101,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_EnterGame", Value = 102)]
        S2C_EnterGame = 102,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_CreatePlayer", Value = 103)]
        C2S_CreatePlayer = 103,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_CreatePlayer", Value = 104)]
        S2C_CreatePlayer = 104,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GetPlayerData", Value = 105)]
        C2S_GetPlayerData = 105,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GetPlayerData", Value = 106)]
        S2C_GetPlayerData = 106,

        /// <summary>
        /// S2C_KickPlayer = 107 has no C2S counterpart. Because it takes one slot, the next
        /// request, C2S_HeartBeat, lands on the even value 108 with its reply at 109. The direction
        /// of a message can be read from the prefix but not from the parity of its number.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_KickPlayer", Value = 107)]
        S2C_KickPlayer = 107,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_HeartBeat", Value = 108)]
        C2S_HeartBeat = 108,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_HeartBeat", Value = 109)]
        S2C_HeartBeat = 109,

        /// <summary>
        /// C2S_GetPayId = 110 and S2C_GetPayId = 111 close this run. The next member is 120, so 112
        /// through 119 are unused.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GetPayId", Value = 110)]
        C2S_GetPayId = 110,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GetPayId", Value = 111)]
        S2C_GetPayId = 111,

        /// <summary>
        /// C2S_GmCmd = 120 opens a run where requests sit on even numbers: 120/121, then 123/124
        /// for Chat after the standalone S2C_UpdatePlayer = 122.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GmCmd", Value = 120)]
        C2S_GmCmd = 120,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GmCmd", Value = 121)]
        S2C_GmCmd = 121,

        /// <summary>
        /// S2C_UpdatePlayer = 122 has no matching request. It is the reason C2S_Chat starts on 123
        /// instead of 122.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_UpdatePlayer", Value = 122)]
        S2C_UpdatePlayer = 122,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_Chat", Value = 123)]
        C2S_Chat = 123,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_Chat", Value = 124)]
        S2C_Chat = 124,

        /// <summary>
        /// S2C_PlayerChat = 125 is a separate member from S2C_Chat = 124, which pairs with C2S_Chat
        /// = 123. The two S2C values must not be merged or swapped, because each is a distinct
        /// number on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_PlayerChat", Value = 125)]
        S2C_PlayerChat = 125,

        /// <summary>
        /// C2S_GetMail = 126 and S2C_GetMail = 127 are the last pair whose values fit in one varint
        /// byte. Every later member needs two bytes when encoded.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GetMail", Value = 126)]
        C2S_GetMail = 126,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GetMail", Value = 127)]
        S2C_GetMail = 127,

        /// <summary>
        /// Value 128 is unused. C2S_ReadMail starts at 129 and S2C_ReadMail follows at 130, so
        /// adding one to S2C_GetMail = 127 does not reach the next mail member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ReadMail", Value = 129)]
        C2S_ReadMail = 129,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ReadMail", Value = 130)]
        S2C_ReadMail = 130,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_TakeMail", Value = 131)]
        C2S_TakeMail = 131,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_TakeMail", Value = 132)]
        S2C_TakeMail = 132,

        /// <summary>
        /// Team requests follow the same n and n + 1 layout: C2S_GetTeam = 133 to S2C_GetTeam =
        /// 134, and C2S_SetTeam = 135 to S2C_SetTeam = 136.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GetTeam", Value = 133)]
        C2S_GetTeam = 133,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GetTeam", Value = 134)]
        S2C_GetTeam = 134,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_SetTeam", Value = 135)]
        C2S_SetTeam = 135,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_SetTeam", Value = 136)]
        S2C_SetTeam = 136,

        /// <summary>
        /// S2C_ShowReward = 137 and S2C_RedFlag = 138 are two consecutive S2C members with no
        /// requests. The following pair, SetName, therefore starts on the odd value 139.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ShowReward", Value = 137)]
        S2C_ShowReward = 137,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_RedFlag", Value = 138)]
        S2C_RedFlag = 138,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_SetName", Value = 139)]
        C2S_SetName = 139,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_SetName", Value = 140)]
        S2C_SetName = 140,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_SetHeader", Value = 141)]
        C2S_SetHeader = 141,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_SetHeader", Value = 142)]
        S2C_SetHeader = 142,

        /// <summary>
        /// C2S_CombatStart = 143 and S2C_CombatStart = 144 are distinct from the Pve, Arena, Guild
        /// and Mutil start members later in the list. Each has its own number, so none of them may
        /// be reused for another.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_CombatStart", Value = 143)]
        C2S_CombatStart = 143,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_CombatStart", Value = 144)]
        S2C_CombatStart = 144,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GetPlayerInfo", Value = 145)]
        C2S_GetPlayerInfo = 145,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GetPlayerInfo", Value = 146)]
        S2C_GetPlayerInfo = 146,

        /// <summary>
        /// C2S_GetGatherReward = 147 and S2C_GetGatherReward = 148 end this run. Value 149 is
        /// unused, and the Pve members begin at 150.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GetGatherReward", Value = 147)]
        C2S_GetGatherReward = 147,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GetGatherReward", Value = 148)]
        S2C_GetGatherReward = 148,
        /// <summary>
        /// The Pve members start at 150 with requests on even values: 150/151, 152/153, 154/155,
        /// 156/157 and 158/159. They end with four standalone S2C members.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_PveStart", Value = 150)]
        C2S_PveStart = 150,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_PveStart", Value = 151)]
        S2C_PveStart = 151,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_PveResult", Value = 152)]
        C2S_PveResult = 152,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_PveResult", Value = 153)]
        S2C_PveResult = 153,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_PveFarm", Value = 154)]
        C2S_PveFarm = 154,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_PveFarm", Value = 155)]
        S2C_PveFarm = 155,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_PveTakeReward", Value = 156)]
        C2S_PveTakeReward = 156,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_PveTakeReward", Value = 157)]
        S2C_PveTakeReward = 157,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_PveResetScene", Value = 158)]
        C2S_PveResetScene = 158,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_PveResetScene", Value = 159)]
        S2C_PveResetScene = 159,

        /// <summary>
        /// S2C_UpdateScene = 160 through S2C_RemoveMapReward = 163 are four consecutive S2C members
        /// with no requests, in Update then Remove order for scene and then for map reward.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_UpdateScene", Value = 160)]
        S2C_UpdateScene = 160,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_RemoveScene", Value = 161)]
        S2C_RemoveScene = 161,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_UpdateMapReward", Value = 162)]
        S2C_UpdateMapReward = 162,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_RemoveMapReward", Value = 163)]
        S2C_RemoveMapReward = 163,

        /// <summary>
        /// C2S_StarRank = 164 and C2S_SceneRecentPass = 166 return to requests on even values, each
        /// answered by the S2C member one higher.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_StarRank", Value = 164)]
        C2S_StarRank = 164,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_StarRank", Value = 165)]
        S2C_StarRank = 165,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_SceneRecentPass", Value = 166)]
        C2S_SceneRecentPass = 166,

        /// <summary>
        /// S2C_SceneRecentPass = 167 is the highest value before the item band, so 168 through 249
        /// are unused.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_SceneRecentPass", Value = 167)]
        S2C_SceneRecentPass = 167,
        /// <summary>
        /// The item members begin at 250 with four consecutive standalone S2C members, 250 to 253
        /// (Add, Update, CountUpdate, Remove). Request/reply pairs then start at C2S_ItemUse = 254
        /// and run without gaps to 283.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ItemAdd", Value = 250)]
        S2C_ItemAdd = 250,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ItemUpdate", Value = 251)]
        S2C_ItemUpdate = 251,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ItemCountUpdate", Value = 252)]
        S2C_ItemCountUpdate = 252,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ItemRemove", Value = 253)]
        S2C_ItemRemove = 253,

        /// <summary>
        /// From C2S_ItemUse = 254 onward, every item request has an even value and its reply the
        /// next odd value, up to C2S_OneKeyItemBreak = 282 and S2C_OneKeyItemBreak = 283.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ItemUse", Value = 254)]
        C2S_ItemUse = 254,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ItemUse", Value = 255)]
        S2C_ItemUse = 255,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ItemOpen", Value = 256)]
        C2S_ItemOpen = 256,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ItemOpen", Value = 257)]
        S2C_ItemOpen = 257,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ItemCompound", Value = 258)]
        C2S_ItemCompound = 258,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ItemCompound", Value = 259)]
        S2C_ItemCompound = 259,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ItemSell", Value = 260)]
        C2S_ItemSell = 260,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ItemSell", Value = 261)]
        S2C_ItemSell = 261,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ItemEnhance", Value = 262)]
        C2S_ItemEnhance = 262,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ItemEnhance", Value = 263)]
        S2C_ItemEnhance = 263,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ItemChange", Value = 264)]
        C2S_ItemChange = 264,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ItemChange", Value = 265)]
        S2C_ItemChange = 265,

        /// <summary>
        /// C2S_ItemChangeSave = 266 is a separate member from C2S_ItemChange = 264. The two pairs
        /// sit back to back, 264/265 then 266/267, so inserting a member between them would need a
        /// new number rather than a shift.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ItemChangeSave", Value = 266)]
        C2S_ItemChangeSave = 266,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ItemChangeSave", Value = 267)]
        S2C_ItemChangeSave = 267,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ItemBreak", Value = 268)]
        C2S_ItemBreak = 268,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ItemBreak", Value = 269)]
        S2C_ItemBreak = 269,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ItemMakeExclusive", Value = 270)]
        C2S_ItemMakeExclusive = 270,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ItemMakeExclusive", Value = 271)]
        S2C_ItemMakeExclusive = 271,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ItemTakeGatherExp", Value = 272)]
        C2S_ItemTakeGatherExp = 272,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ItemTakeGatherExp", Value = 273)]
        S2C_ItemTakeGatherExp = 273,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ItemWeaponRank", Value = 274)]
        C2S_ItemWeaponRank = 274,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ItemWeaponRank", Value = 275)]
        S2C_ItemWeaponRank = 275,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ItemFurther", Value = 276)]
        C2S_ItemFurther = 276,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ItemFurther", Value = 277)]
        S2C_ItemFurther = 277,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ItemRecast", Value = 278)]
        C2S_ItemRecast = 278,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ItemRecast", Value = 279)]
        S2C_ItemRecast = 279,

        /// <summary>
        /// The OneKey item members, 280 to 283, close the item band. Values 284 through 299 are
        /// unused.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_OneKeyItemEnhance", Value = 280)]
        C2S_OneKeyItemEnhance = 280,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_OneKeyItemEnhance", Value = 281)]
        S2C_OneKeyItemEnhance = 281,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_OneKeyItemBreak", Value = 282)]
        C2S_OneKeyItemBreak = 282,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_OneKeyItemBreak", Value = 283)]
        S2C_OneKeyItemBreak = 283,
        /// <summary>
        /// The hero members begin at 300 with three standalone S2C members (HeroAdd 300, HeroUpdate
        /// 301, HeroRemove 302). Pairs then start on the odd value 303 with C2S_EquipOn.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_HeroAdd", Value = 300)]
        S2C_HeroAdd = 300,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_HeroUpdate", Value = 301)]
        S2C_HeroUpdate = 301,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_HeroRemove", Value = 302)]
        S2C_HeroRemove = 302,

        /// <summary>
        /// EquipOn and EquipOff use 303/304 and 305/306. They sit inside the hero range, not the
        /// item range, so a range check over 250–283 would not include them.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_EquipOn", Value = 303)]
        C2S_EquipOn = 303,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_EquipOn", Value = 304)]
        S2C_EquipOn = 304,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_EquipOff", Value = 305)]
        C2S_EquipOff = 305,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_EquipOff", Value = 306)]
        S2C_EquipOff = 306,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_HeroLevelUp", Value = 307)]
        C2S_HeroLevelUp = 307,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_HeroLevelUp", Value = 308)]
        S2C_HeroLevelUp = 308,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_HeroStarUp", Value = 309)]
        C2S_HeroStarUp = 309,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_HeroStarUp", Value = 310)]
        S2C_HeroStarUp = 310,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_HeroOpenTalent", Value = 311)]
        C2S_HeroOpenTalent = 311,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_HeroOpenTalent", Value = 312)]
        S2C_HeroOpenTalent = 312,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_HeroResetTalent", Value = 313)]
        C2S_HeroResetTalent = 313,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_HeroResetTalent", Value = 314)]
        S2C_HeroResetTalent = 314,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_HeroAddExp", Value = 315)]
        C2S_HeroAddExp = 315,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_HeroAddExp", Value = 316)]
        S2C_HeroAddExp = 316,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_HeroAwake", Value = 317)]
        C2S_HeroAwake = 317,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_HeroAwake", Value = 318)]
        S2C_HeroAwake = 318,

        /// <summary>
        /// C2S_HeroSaveAwake = 319 follows C2S_HeroAwake = 317 as its own pair, 319/320. The two
        /// are separate messages with separate replies.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_HeroSaveAwake", Value = 319)]
        C2S_HeroSaveAwake = 319,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_HeroSaveAwake", Value = 320)]
        S2C_HeroSaveAwake = 320,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_HeroIntelligenceOn", Value = 321)]
        C2S_HeroIntelligenceOn = 321,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_HeroIntelligenceOn", Value = 322)]
        S2C_HeroIntelligenceOn = 322,

        /// <summary>
        /// C2S_BadgeUp = 323 and S2C_BadgeUp = 324 sit inside the hero range between the
        /// intelligence-on and gather-exp pairs, keeping the odd-request pattern of this band.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_BadgeUp", Value = 323)]
        C2S_BadgeUp = 323,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_BadgeUp", Value = 324)]
        S2C_BadgeUp = 324,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_HeroTakeGatherExp", Value = 325)]
        C2S_HeroTakeGatherExp = 325,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_HeroTakeGatherExp", Value = 326)]
        S2C_HeroTakeGatherExp = 326,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_HeroIntelOff", Value = 327)]
        C2S_HeroIntelOff = 327,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_HeroIntelOff", Value = 328)]
        S2C_HeroIntelOff = 328,

        /// <summary>
        /// The HeroGroup members run from 329 to 337. Four request/reply pairs (List, Active, Add,
        /// Levelup) are followed by the standalone S2C_HeroGroupUpdate = 337.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_HeroGroupList", Value = 329)]
        C2S_HeroGroupList = 329,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_HeroGroupList", Value = 330)]
        S2C_HeroGroupList = 330,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_HeroGroupActive", Value = 331)]
        C2S_HeroGroupActive = 331,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_HeroGroupActive", Value = 332)]
        S2C_HeroGroupActive = 332,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_HeroGroupAdd", Value = 333)]
        C2S_HeroGroupAdd = 333,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_HeroGroupAdd", Value = 334)]
        S2C_HeroGroupAdd = 334,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_HeroGroupLevelup", Value = 335)]
        C2S_HeroGroupLevelup = 335,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_HeroGroupLevelup", Value = 336)]
        S2C_HeroGroupLevelup = 336,

        /// <summary>
        /// S2C_HeroGroupUpdate = 337 is the last hero member, so 338 through 349 are unused.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_HeroGroupUpdate", Value = 337)]
        S2C_HeroGroupUpdate = 337,
        /// <summary>
        /// The arena members begin at 350 with requests on even values: 350/351, 352/353, 354/355,
        /// 356/357, 358/359, 360/361 and 362/363.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GetArena", Value = 350)]
        C2S_GetArena = 350,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GetArena", Value = 351)]
        S2C_GetArena = 351,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ArenaStart", Value = 352)]
        C2S_ArenaStart = 352,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ArenaStart", Value = 353)]
        S2C_ArenaStart = 353,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ArenaEnd", Value = 354)]
        C2S_ArenaEnd = 354,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ArenaEnd", Value = 355)]
        S2C_ArenaEnd = 355,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ArenaRank", Value = 356)]
        C2S_ArenaRank = 356,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ArenaRank", Value = 357)]
        S2C_ArenaRank = 357,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ArenaSetMsg", Value = 358)]
        C2S_ArenaSetMsg = 358,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ArenaSetMsg", Value = 359)]
        S2C_ArenaSetMsg = 359,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ArenaRecord", Value = 360)]
        C2S_ArenaRecord = 360,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ArenaRecord", Value = 361)]
        S2C_ArenaRecord = 361,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ArenaBuyCount", Value = 362)]
        C2S_ArenaBuyCount = 362,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ArenaBuyCount", Value = 363)]
        S2C_ArenaBuyCount = 363,

        /// <summary>
        /// S2C_ArenaUpdate = 364 has no request. It shifts the final arena pair, C2S_AreanFarm =
        /// 365 and S2C_AreanFarm = 366, onto an odd request value.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ArenaUpdate", Value = 364)]
        S2C_ArenaUpdate = 364,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_AreanFarm", Value = 365)]
        C2S_AreanFarm = 365,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_AreanFarm", Value = 366)]
        S2C_AreanFarm = 366,
        /// <summary>
        /// C2S_LevelRank = 400 and S2C_LevelRank = 401 are a lone pair. The values on either side,
        /// 367 through 399 and 402 through 449, are unused.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_LevelRank", Value = 400)]
        C2S_LevelRank = 400,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_LevelRank", Value = 401)]
        S2C_LevelRank = 401,
        /// <summary>
        /// The friend members begin at 450 with four standalone S2C members (Add, Remove,
        /// UpdateFlag, UpdateData, 450 to 453). Request/reply pairs follow from 454 through 469,
        /// with requests on even values.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_FriendAdd", Value = 450)]
        S2C_FriendAdd = 450,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_FriendRemove", Value = 451)]
        S2C_FriendRemove = 451,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_FriendUpdateFlag", Value = 452)]
        S2C_FriendUpdateFlag = 452,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_FriendUpdateData", Value = 453)]
        S2C_FriendUpdateData = 453,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_FriendRecommend", Value = 454)]
        C2S_FriendRecommend = 454,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_FriendRecommend", Value = 455)]
        S2C_FriendRecommend = 455,

        /// <summary>
        /// C2S_FriendRequestAdd = 456 is answered by S2C_FriendRequestAdd = 457, while
        /// C2S_FriendReply = 458 has its own reply at 459. Each reply has a distinct value even
        /// where the names look alike.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_FriendRequestAdd", Value = 456)]
        C2S_FriendRequestAdd = 456,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_FriendRequestAdd", Value = 457)]
        S2C_FriendRequestAdd = 457,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_FriendReply", Value = 458)]
        C2S_FriendReply = 458,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_FriendReply", Value = 459)]
        S2C_FriendReply = 459,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_FriendRequestRemove", Value = 460)]
        C2S_FriendRequestRemove = 460,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_FriendRequestRemove", Value = 461)]
        S2C_FriendRequestRemove = 461,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_FriendAddBlackList", Value = 462)]
        C2S_FriendAddBlackList = 462,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_FriendAddBlackList", Value = 463)]
        S2C_FriendAddBlackList = 463,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_FriendRemoveBlackList", Value = 464)]
        C2S_FriendRemoveBlackList = 464,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_FriendRemoveBlackList", Value = 465)]
        S2C_FriendRemoveBlackList = 465,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_FriendGiveEnergy", Value = 466)]
        C2S_FriendGiveEnergy = 466,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_FriendGiveEnergy", Value = 467)]
        S2C_FriendGiveEnergy = 467,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_FriendTakeEnergy", Value = 468)]
        C2S_FriendTakeEnergy = 468,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_FriendTakeEnergy", Value = 469)]
        S2C_FriendTakeEnergy = 469,
        /// <summary>
        /// The shop members start at 470, immediately after S2C_FriendTakeEnergy = 469, with no
        /// unused values between the two groups. S2C_ShopUpdate = 470 stands alone, so C2S_ShopGet
        /// begins on 471.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ShopUpdate", Value = 470)]
        S2C_ShopUpdate = 470,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ShopGet", Value = 471)]
        C2S_ShopGet = 471,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ShopGet", Value = 472)]
        S2C_ShopGet = 472,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ShopBuy", Value = 473)]
        C2S_ShopBuy = 473,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ShopBuy", Value = 474)]
        S2C_ShopBuy = 474,

        /// <summary>
        /// The ShopCard requests use 475/476 and 477/478. C2S_ShopCardInfo, near the end of the
        /// enum at 1600, is a separate member and does not fall in this range.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ShopCardBuy", Value = 475)]
        C2S_ShopCardBuy = 475,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ShopCardBuy", Value = 476)]
        S2C_ShopCardBuy = 476,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ShopCardGet", Value = 477)]
        C2S_ShopCardGet = 477,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ShopCardGet", Value = 478)]
        S2C_ShopCardGet = 478,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ShopPayGet", Value = 479)]
        C2S_ShopPayGet = 479,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ShopPayGet", Value = 480)]
        S2C_ShopPayGet = 480,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_TakeVipGift", Value = 481)]
        C2S_TakeVipGift = 481,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_TakeVipGift", Value = 482)]
        S2C_TakeVipGift = 482,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_BuyVipGift", Value = 483)]
        C2S_BuyVipGift = 483,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_BuyVipGift", Value = 484)]
        S2C_BuyVipGift = 484,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_TakeFirstPayGift", Value = 485)]
        C2S_TakeFirstPayGift = 485,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_TakeFirstPayGift", Value = 486)]
        S2C_TakeFirstPayGift = 486,

        /// <summary>
        /// S2C_ShopPayReply = 487 has no request and sits between pairs. It moves the next request,
        /// C2S_MysteryShopGet, onto the even value 488.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ShopPayReply", Value = 487)]
        S2C_ShopPayReply = 487,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_MysteryShopGet", Value = 488)]
        C2S_MysteryShopGet = 488,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_MysteryShopGet", Value = 489)]
        S2C_MysteryShopGet = 489,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_MysteryShopBuy", Value = 490)]
        C2S_MysteryShopBuy = 490,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_MysteryShopBuy", Value = 491)]
        S2C_MysteryShopBuy = 491,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_PayTakeGatherExp", Value = 492)]
        C2S_PayTakeGatherExp = 492,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_PayTakeGatherExp", Value = 493)]
        S2C_PayTakeGatherExp = 493,

        /// <summary>
        /// S2C_PayGatherUpdate = 494 and S2C_ShopRedFlagUpdate = 495 are two standalone S2C
        /// members. The ShopClub pairs after them therefore start on the even value 496.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_PayGatherUpdate", Value = 494)]
        S2C_PayGatherUpdate = 494,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ShopRedFlagUpdate", Value = 495)]
        S2C_ShopRedFlagUpdate = 495,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ShopClubGet", Value = 496)]
        C2S_ShopClubGet = 496,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ShopClubGet", Value = 497)]
        S2C_ShopClubGet = 497,

        /// <summary>
        /// C2S_ShopClubBuy = 498 and S2C_ShopClubBuy = 499 end the shop members. Values 500 through
        /// 502 are unused before the guild members.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ShopClubBuy", Value = 498)]
        C2S_ShopClubBuy = 498,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ShopClubBuy", Value = 499)]
        S2C_ShopClubBuy = 499,
        /// <summary>
        /// The guild members begin at 503 with odd-valued requests (503/504 CreateGuild through
        /// 523/524 SetGuildManifesto) and run without gaps to 595.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_CreateGuild", Value = 503)]
        C2S_CreateGuild = 503,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_CreateGuild", Value = 504)]
        S2C_CreateGuild = 504,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GetGuildList", Value = 505)]
        C2S_GetGuildList = 505,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GetGuildList", Value = 506)]
        S2C_GetGuildList = 506,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GetGuildData", Value = 507)]
        C2S_GetGuildData = 507,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GetGuildData", Value = 508)]
        S2C_GetGuildData = 508,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GetGuildMember", Value = 509)]
        C2S_GetGuildMember = 509,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GetGuildMember", Value = 510)]
        S2C_GetGuildMember = 510,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_LeaveGuild", Value = 511)]
        C2S_LeaveGuild = 511,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_LeaveGuild", Value = 512)]
        S2C_LeaveGuild = 512,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_RemoveGuildMember", Value = 513)]
        C2S_RemoveGuildMember = 513,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_RemoveGuildMember", Value = 514)]
        S2C_RemoveGuildMember = 514,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GuildApply", Value = 515)]
        C2S_GuildApply = 515,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GuildApply", Value = 516)]
        S2C_GuildApply = 516,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GetGuildApplication", Value = 517)]
        C2S_GetGuildApplication = 517,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GetGuildApplication", Value = 518)]
        S2C_GetGuildApplication = 518,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ProcessGuildApplication", Value = 519)]
        C2S_ProcessGuildApplication = 519,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ProcessGuildApplication", Value = 520)]
        S2C_ProcessGuildApplication = 520,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GuildAppoint", Value = 521)]
        C2S_GuildAppoint = 521,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GuildAppoint", Value = 522)]
        S2C_GuildAppoint = 522,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_SetGuildManifesto", Value = 523)]
        C2S_SetGuildManifesto = 523,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_SetGuildManifesto", Value = 524)]
        S2C_SetGuildManifesto = 524,

        /// <summary>
        /// S2C_AddGuildMember = 525 has no request. After it, requests move to even values,
        /// starting with C2S_ChangeGuildName = 526.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_AddGuildMember", Value = 525)]
        S2C_AddGuildMember = 525,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ChangeGuildName", Value = 526)]
        C2S_ChangeGuildName = 526,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ChangeGuildName", Value = 527)]
        S2C_ChangeGuildName = 527,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_SetApplyCondition", Value = 528)]
        C2S_SetApplyCondition = 528,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_SetApplyCondition", Value = 529)]
        S2C_SetApplyCondition = 529,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GuildRankData", Value = 530)]
        C2S_GuildRankData = 530,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GuildRankData", Value = 531)]
        S2C_GuildRankData = 531,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_QueryGuildData", Value = 532)]
        C2S_QueryGuildData = 532,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_QueryGuildData", Value = 533)]
        S2C_QueryGuildData = 533,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_QueryGuildEvent", Value = 534)]
        C2S_QueryGuildEvent = 534,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_QueryGuildEvent", Value = 535)]
        S2C_QueryGuildEvent = 535,

        /// <summary>
        /// S2C_GuildPlayerUpdate = 536 has no request. It moves the following pairs
        /// (GuildCancelApply 537/538, GuildSignIn 539/540, the two Impeach pairs 541 to 544) back
        /// onto odd request values.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GuildPlayerUpdate", Value = 536)]
        S2C_GuildPlayerUpdate = 536,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GuildCancelApply", Value = 537)]
        C2S_GuildCancelApply = 537,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GuildCancelApply", Value = 538)]
        S2C_GuildCancelApply = 538,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GuildSignIn", Value = 539)]
        C2S_GuildSignIn = 539,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GuildSignIn", Value = 540)]
        S2C_GuildSignIn = 540,

        /// <summary>
        /// GuildImpeachBegin 541/542 and GuildImpeachAgree 543/544 are separate pairs. Begin and
        /// Agree are distinct request types, each with its own reply.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GuildImpeachBegin", Value = 541)]
        C2S_GuildImpeachBegin = 541,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GuildImpeachBegin", Value = 542)]
        S2C_GuildImpeachBegin = 542,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GuildImpeachAgree", Value = 543)]
        C2S_GuildImpeachAgree = 543,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GuildImpeachAgree", Value = 544)]
        S2C_GuildImpeachAgree = 544,
        /// <summary>
        /// C2S_GetNextFightGuild = 545 follows S2C_GuildImpeachAgree = 544 with no gap. The guild
        /// fight members share the same continuous range as the other guild members.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GetNextFightGuild", Value = 545)]
        C2S_GetNextFightGuild = 545,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GetNextFightGuild", Value = 546)]
        S2C_GetNextFightGuild = 546,

        /// <summary>
        /// The three enter requests, GuildEnterSafe 547/548, GuildEnterFight 549/550 and
        /// GuildEnterPK 551/552, are separate members with separate replies.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GuildEnterSafe", Value = 547)]
        C2S_GuildEnterSafe = 547,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GuildEnterSafe", Value = 548)]
        S2C_GuildEnterSafe = 548,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GuildEnterFight", Value = 549)]
        C2S_GuildEnterFight = 549,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GuildEnterFight", Value = 550)]
        S2C_GuildEnterFight = 550,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GuildEnterPK", Value = 551)]
        C2S_GuildEnterPK = 551,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GuildEnterPK", Value = 552)]
        S2C_GuildEnterPK = 552,

        /// <summary>
        /// C2S_BeginHandleMachine = 553 and C2S_HandleMachine = 555 are distinct requests. Each is
        /// answered by the S2C member one higher, 554 and 556.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_BeginHandleMachine", Value = 553)]
        C2S_BeginHandleMachine = 553,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_BeginHandleMachine", Value = 554)]
        S2C_BeginHandleMachine = 554,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_HandleMachine", Value = 555)]
        C2S_HandleMachine = 555,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_HandleMachine", Value = 556)]
        S2C_HandleMachine = 556,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GetCoverFighters", Value = 557)]
        C2S_GetCoverFighters = 557,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GetCoverFighters", Value = 558)]
        S2C_GetCoverFighters = 558,

        /// <summary>
        /// C2S_BreakHandle = 559 has no S2C member. Adding one to it gives C2S_GuildPvpStart = 560,
        /// another request, so a reply id cannot be computed from a request id by adding one.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_BreakHandle", Value = 559)]
        C2S_BreakHandle = 559,

        /// <summary>
        /// Because of the unpaired 559, guild requests from here move to even values: GuildPvpStart
        /// 560/561, GuildPvpEnd 562/563, GuildUseItem 564/565, GuildReborn 566/567, GetFightInfo
        /// 568/569, GetGroupInfo 570/571.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GuildPvpStart", Value = 560)]
        C2S_GuildPvpStart = 560,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GuildPvpStart", Value = 561)]
        S2C_GuildPvpStart = 561,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GuildPvpEnd", Value = 562)]
        C2S_GuildPvpEnd = 562,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GuildPvpEnd", Value = 563)]
        S2C_GuildPvpEnd = 563,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GuildUseItem", Value = 564)]
        C2S_GuildUseItem = 564,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GuildUseItem", Value = 565)]
        S2C_GuildUseItem = 565,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GuildReborn", Value = 566)]
        C2S_GuildReborn = 566,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GuildReborn", Value = 567)]
        S2C_GuildReborn = 567,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GetFightInfo", Value = 568)]
        C2S_GetFightInfo = 568,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GetFightInfo", Value = 569)]
        S2C_GetFightInfo = 569,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GetGroupInfo", Value = 570)]
        C2S_GetGroupInfo = 570,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GetGroupInfo", Value = 571)]
        S2C_GetGroupInfo = 571,

        /// <summary>
        /// S2C_GuildCombatPlayerUpdate = 572 and S2C_MachineHpUpdate = 573 are two standalone S2C
        /// members. Together they return the next request to an even value at 574.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GuildCombatPlayerUpdate", Value = 572)]
        S2C_GuildCombatPlayerUpdate = 572,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_MachineHpUpdate", Value = 573)]
        S2C_MachineHpUpdate = 573,
        /// <summary>
        /// The guild map members run from 574 to 586 with even requests. S2C_EnterGuildMapAoi = 580
        /// stands alone after the GuildMapMove pair at 578/579.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_EnterGuildMap", Value = 574)]
        C2S_EnterGuildMap = 574,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_EnterGuildMap", Value = 575)]
        S2C_EnterGuildMap = 575,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_LeaveGuildMap", Value = 576)]
        C2S_LeaveGuildMap = 576,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_LeaveGuildMap", Value = 577)]
        S2C_LeaveGuildMap = 577,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GuildMapMove", Value = 578)]
        C2S_GuildMapMove = 578,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GuildMapMove", Value = 579)]
        S2C_GuildMapMove = 579,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_EnterGuildMapAoi", Value = 580)]
        S2C_EnterGuildMapAoi = 580,

        /// <summary>
        /// Because 580 is unpaired, C2S_GetGuildMapPosPlayerInfo takes the odd value 581 with its
        /// reply at 582. The two GuildPk pairs follow at 583/584 and 585/586.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GetGuildMapPosPlayerInfo", Value = 581)]
        C2S_GetGuildMapPosPlayerInfo = 581,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GetGuildMapPosPlayerInfo", Value = 582)]
        S2C_GetGuildMapPosPlayerInfo = 582,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GuildPkStart", Value = 583)]
        C2S_GuildPkStart = 583,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GuildPkStart", Value = 584)]
        S2C_GuildPkStart = 584,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GuildPkEnd", Value = 585)]
        C2S_GuildPkEnd = 585,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GuildPkEnd", Value = 586)]
        S2C_GuildPkEnd = 586,
        /// <summary>
        /// S2C_CombatFinish = 587 has no request and sits between the GuildPk and GuildEnterBattery
        /// members. It moves C2S_GuildEnterBattery onto the even value 588.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_CombatFinish", Value = 587)]
        S2C_CombatFinish = 587,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GuildEnterBattery", Value = 588)]
        C2S_GuildEnterBattery = 588,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GuildEnterBattery", Value = 589)]
        S2C_GuildEnterBattery = 589,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GuildLeaveBattery", Value = 590)]
        C2S_GuildLeaveBattery = 590,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GuildLeaveBattery", Value = 591)]
        S2C_GuildLeaveBattery = 591,

        /// <summary>
        /// S2C_GuildCombatMessage = 592 stands alone, putting C2S_GetGuildCombatRecord on the odd
        /// value 593 with its reply at 594.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GuildCombatMessage", Value = 592)]
        S2C_GuildCombatMessage = 592,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GetGuildCombatRecord", Value = 593)]
        C2S_GetGuildCombatRecord = 593,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GetGuildCombatRecord", Value = 594)]
        S2C_GetGuildCombatRecord = 594,

        /// <summary>
        /// S2C_GuildCommonTimeUpdate = 595 is the last guild member. Values 596 through 599 are
        /// unused before the boss members.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GuildCommonTimeUpdate", Value = 595)]
        S2C_GuildCommonTimeUpdate = 595,
        /// <summary>
        /// The boss members begin at 600 with two standalone S2C members, BossEnterRoom 600 and
        /// BossTargetLeaveRoom 601. Pairs then start on the even value 602 with BossCreateRoom.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_BossEnterRoom", Value = 600)]
        S2C_BossEnterRoom = 600,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_BossTargetLeaveRoom", Value = 601)]
        S2C_BossTargetLeaveRoom = 601,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_BossCreateRoom", Value = 602)]
        C2S_BossCreateRoom = 602,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_BossCreateRoom", Value = 603)]
        S2C_BossCreateRoom = 603,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_BossMatchRoom", Value = 604)]
        C2S_BossMatchRoom = 604,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_BossMatchRoom", Value = 605)]
        S2C_BossMatchRoom = 605,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_BossReady", Value = 606)]
        C2S_BossReady = 606,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_BossReady", Value = 607)]
        S2C_BossReady = 607,

        /// <summary>
        /// S2C_BossCombatBegin = 608 has no request. The end of combat is a request,
        /// C2S_BossCombatEnd = 609, answered by S2C_BossCombatEnd = 610.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_BossCombatBegin", Value = 608)]
        S2C_BossCombatBegin = 608,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_BossCombatEnd", Value = 609)]
        C2S_BossCombatEnd = 609,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_BossCombatEnd", Value = 610)]
        S2C_BossCombatEnd = 610,

        /// <summary>
        /// C2S_BossLeaveRoom = 611 and S2C_BossLeaveRoom = 612 close the boss members. The
        /// intelligence members begin at 654, so 613 through 653 are unused.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_BossLeaveRoom", Value = 611)]
        C2S_BossLeaveRoom = 611,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_BossLeaveRoom", Value = 612)]
        S2C_BossLeaveRoom = 612,
        /// <summary>
        /// The intelligence members start at 654 with even-valued requests, from
        /// IntelligenceSingleStart 654/655 through IntelligenceGet 674/675. The Single and Multi
        /// start/result members are separate pairs.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_IntelligenceSingleStart", Value = 654)]
        C2S_IntelligenceSingleStart = 654,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_IntelligenceSingleStart", Value = 655)]
        S2C_IntelligenceSingleStart = 655,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_IntelligenceSingleResult", Value = 656)]
        C2S_IntelligenceSingleResult = 656,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_IntelligenceSingleResult", Value = 657)]
        S2C_IntelligenceSingleResult = 657,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_IntelligenceShare", Value = 658)]
        C2S_IntelligenceShare = 658,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_IntelligenceShare", Value = 659)]
        S2C_IntelligenceShare = 659,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_IntelligenceCancelShare", Value = 660)]
        C2S_IntelligenceCancelShare = 660,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_IntelligenceCancelShare", Value = 661)]
        S2C_IntelligenceCancelShare = 661,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_IntelligenceAddHero", Value = 662)]
        C2S_IntelligenceAddHero = 662,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_IntelligenceAddHero", Value = 663)]
        S2C_IntelligenceAddHero = 663,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_IntelligenceRemoveHero", Value = 664)]
        C2S_IntelligenceRemoveHero = 664,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_IntelligenceRemoveHero", Value = 665)]
        S2C_IntelligenceRemoveHero = 665,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_IntelligenceSetLeader", Value = 666)]
        C2S_IntelligenceSetLeader = 666,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_IntelligenceSetLeader", Value = 667)]
        S2C_IntelligenceSetLeader = 667,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_IntelligenceMultiStart", Value = 668)]
        C2S_IntelligenceMultiStart = 668,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_IntelligenceMultiStart", Value = 669)]
        S2C_IntelligenceMultiStart = 669,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_IntelligenceMultiResult", Value = 670)]
        C2S_IntelligenceMultiResult = 670,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_IntelligenceMultiResult", Value = 671)]
        S2C_IntelligenceMultiResult = 671,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_IntelligenceTakeReward", Value = 672)]
        C2S_IntelligenceTakeReward = 672,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_IntelligenceTakeReward", Value = 673)]
        S2C_IntelligenceTakeReward = 673,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_IntelligenceGet", Value = 674)]
        C2S_IntelligenceGet = 674,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_IntelligenceGet", Value = 675)]
        S2C_IntelligenceGet = 675,

        /// <summary>
        /// S2C_IntelligenceAdd = 676, S2C_IntelligenceUpdate = 677 and S2C_IntelligenceRemove = 678
        /// are three standalone S2C members that end this range. The map members begin at 700, so
        /// 679 through 699 are unused.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_IntelligenceAdd", Value = 676)]
        S2C_IntelligenceAdd = 676,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_IntelligenceUpdate", Value = 677)]
        S2C_IntelligenceUpdate = 677,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_IntelligenceRemove", Value = 678)]
        S2C_IntelligenceRemove = 678,
        /// <summary>
        /// The map members start at 700 with even-valued requests: EnterMap 700/701, LeaveMap
        /// 702/703, Move 704/705. These are separate from the guild map members at 574 to 579.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_EnterMap", Value = 700)]
        C2S_EnterMap = 700,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_EnterMap", Value = 701)]
        S2C_EnterMap = 701,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_LeaveMap", Value = 702)]
        C2S_LeaveMap = 702,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_LeaveMap", Value = 703)]
        S2C_LeaveMap = 703,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_Move", Value = 704)]
        C2S_Move = 704,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_Move", Value = 705)]
        S2C_Move = 705,

        /// <summary>
        /// S2C_EnterAoi = 706 has no request and corresponds in position to S2C_EnterGuildMapAoi =
        /// 580 in the guild map range. It shifts C2S_GetPosPlayerInfo onto the odd value 707.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_EnterAoi", Value = 706)]
        S2C_EnterAoi = 706,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GetPosPlayerInfo", Value = 707)]
        C2S_GetPosPlayerInfo = 707,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GetPosPlayerInfo", Value = 708)]
        S2C_GetPosPlayerInfo = 708,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GetMapInfo", Value = 709)]
        C2S_GetMapInfo = 709,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GetMapInfo", Value = 710)]
        S2C_GetMapInfo = 710,

        /// <summary>
        /// S2C_PlayerHeaderUpdate = 711 stands alone, so C2S_PvpCombatTrans takes the even value
        /// 712 with its reply at 713.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_PlayerHeaderUpdate", Value = 711)]
        S2C_PlayerHeaderUpdate = 711,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_PvpCombatTrans", Value = 712)]
        C2S_PvpCombatTrans = 712,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_PvpCombatTrans", Value = 713)]
        S2C_PvpCombatTrans = 713,

        /// <summary>
        /// S2C_PvpDefend = 714 and S2C_PvpCombatResult = 715 are standalone S2C members. Values 716
        /// through 750 are unused before the daily members.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_PvpDefend", Value = 714)]
        S2C_PvpDefend = 714,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_PvpCombatResult", Value = 715)]
        S2C_PvpCombatResult = 715,
        /// <summary>
        /// The daily and main-line members start at 751 with the standalone S2C_DailyQuestUpdate.
        /// Pairs then follow on even request values: 752/753, 754/755, 756/757 and 758/759.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_DailyQuestUpdate", Value = 751)]
        S2C_DailyQuestUpdate = 751,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_DailyQuestTakeReward", Value = 752)]
        C2S_DailyQuestTakeReward = 752,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_DailyQuestTakeReward", Value = 753)]
        S2C_DailyQuestTakeReward = 753,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_DailyScoreTakeReward", Value = 754)]
        C2S_DailyScoreTakeReward = 754,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_DailyScoreTakeReward", Value = 755)]
        S2C_DailyScoreTakeReward = 755,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_DailyQuestGet", Value = 756)]
        C2S_DailyQuestGet = 756,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_DailyQuestGet", Value = 757)]
        S2C_DailyQuestGet = 757,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_MainLineQuestTakeReward", Value = 758)]
        C2S_MainLineQuestTakeReward = 758,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_MainLineQuestTakeReward", Value = 759)]
        S2C_MainLineQuestTakeReward = 759,

        /// <summary>
        /// S2C_MainLinePass = 760 is a standalone S2C member that ends this range. Values 761
        /// through 800 are unused.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_MainLinePass", Value = 760)]
        S2C_MainLinePass = 760,
        /// <summary>
        /// C2S_SetGuideId = 801 is followed at 802 by S2C_SystemEvent, whose name does not match.
        /// Adjacent values here do not mean a request and its reply. ActiveCode 803/804 and
        /// OnLineGiftTake 805/806 return to matching names.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_SetGuideId", Value = 801)]
        C2S_SetGuideId = 801,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_SystemEvent", Value = 802)]
        S2C_SystemEvent = 802,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ActiveCode", Value = 803)]
        C2S_ActiveCode = 803,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ActiveCode", Value = 804)]
        S2C_ActiveCode = 804,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_OnLineGiftTake", Value = 805)]
        C2S_OnLineGiftTake = 805,

        /// <summary>
        /// S2C_OnLineGiftTake = 806 ends this range. The achieve members begin at 851, leaving 807
        /// through 850 unused.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_OnLineGiftTake", Value = 806)]
        S2C_OnLineGiftTake = 806,
        /// <summary>
        /// AchieveGet 851/852 and AchieveTakeReward 853/854 are the only achieve members. Values
        /// 855 through 900 are unused.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_AchieveGet", Value = 851)]
        C2S_AchieveGet = 851,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_AchieveGet", Value = 852)]
        S2C_AchieveGet = 852,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_AchieveTakeReward", Value = 853)]
        C2S_AchieveTakeReward = 853,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_AchieveTakeReward", Value = 854)]
        S2C_AchieveTakeReward = 854,
        /// <summary>
        /// The steal members take 901 to 910 as five request/reply pairs, with odd requests and no
        /// standalone members.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_StealInfoGet", Value = 901)]
        C2S_StealInfoGet = 901,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_StealInfoGet", Value = 902)]
        S2C_StealInfoGet = 902,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_StealBuy", Value = 903)]
        C2S_StealBuy = 903,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_StealBuy", Value = 904)]
        S2C_StealBuy = 904,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_StealStart", Value = 905)]
        C2S_StealStart = 905,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_StealStart", Value = 906)]
        S2C_StealStart = 906,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_StealResult", Value = 907)]
        C2S_StealResult = 907,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_StealResult", Value = 908)]
        S2C_StealResult = 908,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_StealFarm", Value = 909)]
        C2S_StealFarm = 909,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_StealFarm", Value = 910)]
        S2C_StealFarm = 910,
        /// <summary>
        /// The Mutil members begin at 951 with odd-valued requests: EnterSafe 951/952, LeaveSafe
        /// 953/954, PvpStart 955/956, PvpEnd 957/958, Reborn 959/960 and UseItem 961/962.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_MutilEnterSafe", Value = 951)]
        C2S_MutilEnterSafe = 951,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_MutilEnterSafe", Value = 952)]
        S2C_MutilEnterSafe = 952,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_MutilLeaveSafe", Value = 953)]
        C2S_MutilLeaveSafe = 953,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_MutilLeaveSafe", Value = 954)]
        S2C_MutilLeaveSafe = 954,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_MutilPvpStart", Value = 955)]
        C2S_MutilPvpStart = 955,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_MutilPvpStart", Value = 956)]
        S2C_MutilPvpStart = 956,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_MutilPvpEnd", Value = 957)]
        C2S_MutilPvpEnd = 957,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_MutilPvpEnd", Value = 958)]
        S2C_MutilPvpEnd = 958,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_MutilReborn", Value = 959)]
        C2S_MutilReborn = 959,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_MutilReborn", Value = 960)]
        S2C_MutilReborn = 960,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_MutilUseItem", Value = 961)]
        C2S_MutilUseItem = 961,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_MutilUseItem", Value = 962)]
        S2C_MutilUseItem = 962,

        /// <summary>
        /// S2C_MutilPlayerUpdate = 963 stands alone, so C2S_MutilMine takes the even value 964 with
        /// S2C_MutilMine at 965.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_MutilPlayerUpdate", Value = 963)]
        S2C_MutilPlayerUpdate = 963,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_MutilMine", Value = 964)]
        C2S_MutilMine = 964,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_MutilMine", Value = 965)]
        S2C_MutilMine = 965,

        /// <summary>
        /// C2S_MutilMineStart = 966 is followed at 967 by S2C_MutilMineUpdate, whose suffix differs
        /// from the request's. No S2C_MutilMineStart member exists.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_MutilMineStart", Value = 966)]
        C2S_MutilMineStart = 966,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_MutilMineUpdate", Value = 967)]
        S2C_MutilMineUpdate = 967,

        /// <summary>
        /// With 966 and 967 taken by MineStart and MineUpdate, the monster members use 968/969 for
        /// Start and 970/971 for End, then the standalone S2C_MutilMonsterUpdate at 972.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_MutilMonsterStart", Value = 968)]
        C2S_MutilMonsterStart = 968,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_MutilMonsterStart", Value = 969)]
        S2C_MutilMonsterStart = 969,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_MutilMonsterEnd", Value = 970)]
        C2S_MutilMonsterEnd = 970,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_MutilMonsterEnd", Value = 971)]
        S2C_MutilMonsterEnd = 971,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_MutilMonsterUpdate", Value = 972)]
        S2C_MutilMonsterUpdate = 972,

        /// <summary>
        /// The boss members here (MutilBossStart 973/974, MutilBossDamage 975/976) are distinct
        /// from the Boss room members at 600 to 612. S2C_MutilBossUpdate = 977 stands alone after
        /// them.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_MutilBossStart", Value = 973)]
        C2S_MutilBossStart = 973,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_MutilBossStart", Value = 974)]
        S2C_MutilBossStart = 974,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_MutilBossDamage", Value = 975)]
        C2S_MutilBossDamage = 975,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_MutilBossDamage", Value = 976)]
        S2C_MutilBossDamage = 976,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_MutilBossUpdate", Value = 977)]
        S2C_MutilBossUpdate = 977,

        /// <summary>
        /// C2S_MutilClearEnmity = 978 and C2S_MutilCombatRecord = 980 are requests on even values,
        /// each answered by the member one higher.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_MutilClearEnmity", Value = 978)]
        C2S_MutilClearEnmity = 978,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_MutilClearEnmity", Value = 979)]
        S2C_MutilClearEnmity = 979,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_MutilCombatRecord", Value = 980)]
        C2S_MutilCombatRecord = 980,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_MutilCombatRecord", Value = 981)]
        S2C_MutilCombatRecord = 981,

        /// <summary>
        /// S2C_MutilSelfUpdate = 982 and S2C_MutilBossStampUpdate = 983 are the last Mutil members
        /// and have no requests. Values 984 through 1100 are unused.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_MutilSelfUpdate", Value = 982)]
        S2C_MutilSelfUpdate = 982,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_MutilBossStampUpdate", Value = 983)]
        S2C_MutilBossStampUpdate = 983,
        /// <summary>
        /// The profession members start at 1101 with C2S_ProfessionAbilityEnhance and its reply at
        /// 1102. C2S_ProfessionSkillEnhance follows at 1103.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ProfessionAbilityEnhance", Value = 1101)]
        C2S_ProfessionAbilityEnhance = 1101,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ProfessionAbilityEnhance", Value = 1102)]
        S2C_ProfessionAbilityEnhance = 1102,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ProfessionSkillEnhance", Value = 1103)]
        C2S_ProfessionSkillEnhance = 1103,

        /// <summary>
        /// S2C_ProfessionSkillEnhance has the value 1154, not 1104, so its number is 51 above the
        /// request C2S_ProfessionSkillEnhance = 1103. Values 1104 through 1153 are unused. Any
        /// lookup from request to reply must use the declared values rather than adding one.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ProfessionSkillEnhance", Value = 1154)]
        S2C_ProfessionSkillEnhance = 1154,

        /// <summary>
        /// S2C_ProfessionSkillUpdate = 1155 is a standalone S2C member. Values 1156 through 1160
        /// are unused before the tech members.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ProfessionSkillUpdate", Value = 1155)]
        S2C_ProfessionSkillUpdate = 1155,

        /// <summary>
        /// The ProfessionTech members run from 1161 to 1172 as six request/reply pairs (Make,
        /// Compound, On, Change, Off, Break), with odd requests.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ProfessionTechMake", Value = 1161)]
        C2S_ProfessionTechMake = 1161,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ProfessionTechMake", Value = 1162)]
        S2C_ProfessionTechMake = 1162,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ProfessionTechCompound", Value = 1163)]
        C2S_ProfessionTechCompound = 1163,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ProfessionTechCompound", Value = 1164)]
        S2C_ProfessionTechCompound = 1164,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ProfessionTechOn", Value = 1165)]
        C2S_ProfessionTechOn = 1165,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ProfessionTechOn", Value = 1166)]
        S2C_ProfessionTechOn = 1166,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ProfessionTechChange", Value = 1167)]
        C2S_ProfessionTechChange = 1167,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ProfessionTechChange", Value = 1168)]
        S2C_ProfessionTechChange = 1168,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ProfessionTechOff", Value = 1169)]
        C2S_ProfessionTechOff = 1169,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ProfessionTechOff", Value = 1170)]
        S2C_ProfessionTechOff = 1170,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ProfessionTechBreak", Value = 1171)]
        C2S_ProfessionTechBreak = 1171,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ProfessionTechBreak", Value = 1172)]
        S2C_ProfessionTechBreak = 1172,
        /// <summary>
        /// The sign-in members use 1201 to 1205: SignIn 1201/1202, SignInTakeReward 1203/1204, and
        /// the standalone S2C_SignInUpdate at 1205. They are separate from C2S_GuildSignIn = 539
        /// and from the ActivitySign7Reward members.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_SignIn", Value = 1201)]
        C2S_SignIn = 1201,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_SignIn", Value = 1202)]
        S2C_SignIn = 1202,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_SignInTakeReward", Value = 1203)]
        C2S_SignInTakeReward = 1203,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_SignInTakeReward", Value = 1204)]
        S2C_SignInTakeReward = 1204,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_SignInUpdate", Value = 1205)]
        S2C_SignInUpdate = 1205,
        /// <summary>
        /// The title members use 1251 to 1255: TitleOn 1251/1252, TitleOff 1253/1254, and the
        /// standalone S2C_TitleUpdate at 1255.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_TitleOn", Value = 1251)]
        C2S_TitleOn = 1251,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_TitleOn", Value = 1252)]
        S2C_TitleOn = 1252,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_TitleOff", Value = 1253)]
        C2S_TitleOff = 1253,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_TitleOff", Value = 1254)]
        S2C_TitleOff = 1254,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_TitleUpdate", Value = 1255)]
        S2C_TitleUpdate = 1255,
        /// <summary>
        /// The activity members begin at 1301 with two standalone S2C members, ActivityUpdate 1301
        /// and ActivityRemove 1302. Pairs then start on the odd value 1303 with ActivityShopGet.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ActivityUpdate", Value = 1301)]
        S2C_ActivityUpdate = 1301,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ActivityRemove", Value = 1302)]
        S2C_ActivityRemove = 1302,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ActivityShopGet", Value = 1303)]
        C2S_ActivityShopGet = 1303,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ActivityShopGet", Value = 1304)]
        S2C_ActivityShopGet = 1304,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ActivityShopBuy", Value = 1305)]
        C2S_ActivityShopBuy = 1305,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ActivityShopBuy", Value = 1306)]
        S2C_ActivityShopBuy = 1306,

        /// <summary>
        /// S2C_ActivityServerSevenDayUpdate = 1307 stands alone. From here requests take even
        /// values: SevenDayTakeReward 1308/1309, ChargeReward 1310/1311, Sign7Reward 1312/1313, and
        /// so on through ActivityFundReward 1328/1329.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ActivityServerSevenDayUpdate", Value = 1307)]
        S2C_ActivityServerSevenDayUpdate = 1307,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ActivityServerSevenDayTakeReward", Value = 1308)]
        C2S_ActivityServerSevenDayTakeReward = 1308,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ActivityServerSevenDayTakeReward", Value = 1309)]
        S2C_ActivityServerSevenDayTakeReward = 1309,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ActivityChargeReward", Value = 1310)]
        C2S_ActivityChargeReward = 1310,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ActivityChargeReward", Value = 1311)]
        S2C_ActivityChargeReward = 1311,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ActivitySign7Reward", Value = 1312)]
        C2S_ActivitySign7Reward = 1312,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ActivitySign7Reward", Value = 1313)]
        S2C_ActivitySign7Reward = 1313,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ActivityLevelReward", Value = 1314)]
        C2S_ActivityLevelReward = 1314,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ActivityLevelReward", Value = 1315)]
        S2C_ActivityLevelReward = 1315,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ActivityPayGet", Value = 1316)]
        C2S_ActivityPayGet = 1316,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ActivityPayGet", Value = 1317)]
        S2C_ActivityPayGet = 1317,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ActivityPayReward", Value = 1318)]
        C2S_ActivityPayReward = 1318,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ActivityPayReward", Value = 1319)]
        S2C_ActivityPayReward = 1319,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ActivityKillerRewardGet", Value = 1320)]
        C2S_ActivityKillerRewardGet = 1320,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ActivityKillerRewardGet", Value = 1321)]
        S2C_ActivityKillerRewardGet = 1321,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ActivityKillerRewardKill", Value = 1322)]
        C2S_ActivityKillerRewardKill = 1322,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ActivityKillerRewardKill", Value = 1323)]
        S2C_ActivityKillerRewardKill = 1323,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ActivityFundBuy", Value = 1324)]
        C2S_ActivityFundBuy = 1324,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ActivityFundBuy", Value = 1325)]
        S2C_ActivityFundBuy = 1325,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ActivityFundDiamond", Value = 1326)]
        C2S_ActivityFundDiamond = 1326,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ActivityFundDiamond", Value = 1327)]
        S2C_ActivityFundDiamond = 1327,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ActivityFundReward", Value = 1328)]
        C2S_ActivityFundReward = 1328,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ActivityFundReward", Value = 1329)]
        S2C_ActivityFundReward = 1329,

        /// <summary>
        /// S2C_ActivityFundBuyUpdate = 1330 has no request, so ActivityContinueLoginGet moves to
        /// the odd value 1331 with its reply at 1332.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ActivityFundBuyUpdate", Value = 1330)]
        S2C_ActivityFundBuyUpdate = 1330,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ActivityContinueLoginGet", Value = 1331)]
        C2S_ActivityContinueLoginGet = 1331,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ActivityContinueLoginGet", Value = 1332)]
        S2C_ActivityContinueLoginGet = 1332,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ActivityContinueLoginReward", Value = 1333)]
        C2S_ActivityContinueLoginReward = 1333,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ActivityContinueLoginReward", Value = 1334)]
        S2C_ActivityContinueLoginReward = 1334,

        /// <summary>
        /// S2C_ActivityRedFlag = 1335 is separate from S2C_RedFlag = 138 and S2C_ShopRedFlagUpdate
        /// = 495. It puts the next request, C2S_ActivityBattleGet, on the even value 1336.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ActivityRedFlag", Value = 1335)]
        S2C_ActivityRedFlag = 1335,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ActivityBattleGet", Value = 1336)]
        C2S_ActivityBattleGet = 1336,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ActivityBattleGet", Value = 1337)]
        S2C_ActivityBattleGet = 1337,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ActivityRankRewardGet", Value = 1338)]
        C2S_ActivityRankRewardGet = 1338,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ActivityRankRewardGet", Value = 1339)]
        S2C_ActivityRankRewardGet = 1339,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ActivityReachRewardGet", Value = 1340)]
        C2S_ActivityReachRewardGet = 1340,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ActivityReachRewardGet", Value = 1341)]
        S2C_ActivityReachRewardGet = 1341,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ActivityReachRewardTake", Value = 1342)]
        C2S_ActivityReachRewardTake = 1342,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ActivityReachRewardTake", Value = 1343)]
        S2C_ActivityReachRewardTake = 1343,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ActivityPickUpGet", Value = 1344)]
        C2S_ActivityPickUpGet = 1344,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ActivityPickUpGet", Value = 1345)]
        S2C_ActivityPickUpGet = 1345,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ActivityPickUpReward", Value = 1346)]
        C2S_ActivityPickUpReward = 1346,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ActivityPickUpReward", Value = 1347)]
        S2C_ActivityPickUpReward = 1347,

        /// <summary>
        /// C2S_ActivityPickUpbuy = 1348 and S2C_ActivityPickUpbuy = 1349 keep the casing of their
        /// Name attributes. The attribute Name and the C# identifier are identical here, as they
        /// are for every member in the enum.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ActivityPickUpbuy", Value = 1348)]
        C2S_ActivityPickUpbuy = 1348,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ActivityPickUpbuy", Value = 1349)]
        S2C_ActivityPickUpbuy = 1349,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ActivityFriendEterationGet", Value = 1350)]
        C2S_ActivityFriendEterationGet = 1350,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ActivityFriendEterationGet", Value = 1351)]
        S2C_ActivityFriendEterationGet = 1351,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ActivityFriendEterationReward", Value = 1352)]
        C2S_ActivityFriendEterationReward = 1352,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ActivityFriendEterationReward", Value = 1353)]
        S2C_ActivityFriendEterationReward = 1353,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ActivityFriendEterationFirst", Value = 1354)]
        C2S_ActivityFriendEterationFirst = 1354,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ActivityFriendEterationFirst", Value = 1355)]
        S2C_ActivityFriendEterationFirst = 1355,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ActivityCoverFriendReward", Value = 1356)]
        C2S_ActivityCoverFriendReward = 1356,

        /// <summary>
        /// S2C_ActivityCoverFriendReward = 1357 is the last activity member. Values 1358 through
        /// 1379 are unused.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ActivityCoverFriendReward", Value = 1357)]
        S2C_ActivityCoverFriendReward = 1357,
        /// <summary>
        /// C2S_GetMatch = 1380 and the tower members that follow use even requests: TowerStart
        /// 1382/1383, TowerResult 1384/1385, BuyBuff 1386/1387, and on through GetTowerRank
        /// 1400/1401.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GetMatch", Value = 1380)]
        C2S_GetMatch = 1380,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GetMatch", Value = 1381)]
        S2C_GetMatch = 1381,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_TowerStart", Value = 1382)]
        C2S_TowerStart = 1382,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_TowerStart", Value = 1383)]
        S2C_TowerStart = 1383,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_TowerResult", Value = 1384)]
        C2S_TowerResult = 1384,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_TowerResult", Value = 1385)]
        S2C_TowerResult = 1385,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_BuyBuff", Value = 1386)]
        C2S_BuyBuff = 1386,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_BuyBuff", Value = 1387)]
        S2C_BuyBuff = 1387,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_OpenBoxOnce", Value = 1388)]
        C2S_OpenBoxOnce = 1388,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_OpenBoxOnce", Value = 1389)]
        S2C_OpenBoxOnce = 1389,

        /// <summary>
        /// C2S_CancelOpenBox = 1390 and C2S_OpenAllBox = 1394 are separate from C2S_OpenBoxOnce =
        /// 1388. Each has its own reply one higher, and they are interleaved with the OneKeyFarm
        /// pair at 1392/1393.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_CancelOpenBox", Value = 1390)]
        C2S_CancelOpenBox = 1390,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_CancelOpenBox", Value = 1391)]
        S2C_CancelOpenBox = 1391,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_OneKeyFarm", Value = 1392)]
        C2S_OneKeyFarm = 1392,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_OneKeyFarm", Value = 1393)]
        S2C_OneKeyFarm = 1393,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_OpenAllBox", Value = 1394)]
        C2S_OpenAllBox = 1394,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_OpenAllBox", Value = 1395)]
        S2C_OpenAllBox = 1395,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ThreeStarFarm", Value = 1396)]
        C2S_ThreeStarFarm = 1396,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ThreeStarFarm", Value = 1397)]
        S2C_ThreeStarFarm = 1397,

        /// <summary>
        /// C2S_Reset = 1398 and S2C_Reset = 1399 are separate from S2C_UpdateReset = 1402, which
        /// has no request, and from the reset members of the Pve and adventure ranges.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_Reset", Value = 1398)]
        C2S_Reset = 1398,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_Reset", Value = 1399)]
        S2C_Reset = 1399,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GetTowerRank", Value = 1400)]
        C2S_GetTowerRank = 1400,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GetTowerRank", Value = 1401)]
        S2C_GetTowerRank = 1401,

        /// <summary>
        /// S2C_UpdateReset = 1402 begins a run of eleven consecutive standalone S2C members that
        /// ends with S2C_UpdateNowStar = 1412. No C2S member falls inside that run.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_UpdateReset", Value = 1402)]
        S2C_UpdateReset = 1402,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_UpdateHighestStar", Value = 1403)]
        S2C_UpdateHighestStar = 1403,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_UpdateUsableStar", Value = 1404)]
        S2C_UpdateUsableStar = 1404,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_UpdateHighestFloor", Value = 1405)]
        S2C_UpdateHighestFloor = 1405,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_UpdateBuffData", Value = 1406)]
        S2C_UpdateBuffData = 1406,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_UpdateDifficult", Value = 1407)]
        S2C_UpdateDifficult = 1407,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_UpdateRecordData", Value = 1408)]
        S2C_UpdateRecordData = 1408,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_UpdateNowFloor", Value = 1409)]
        S2C_UpdateNowFloor = 1409,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_UpdateHighestStarFloor", Value = 1410)]
        S2C_UpdateHighestStarFloor = 1410,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_UpdateAllTowerData", Value = 1411)]
        S2C_UpdateAllTowerData = 1411,

        /// <summary>
        /// S2C_UpdateNowStar = 1412 is the last member in this range. The group members begin at
        /// 1451, leaving 1413 through 1450 unused.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"S2C_UpdateNowStar", Value = 1412)]
        S2C_UpdateNowStar = 1412,
        /// <summary>
        /// The group members start with C2S_GroupSrcRequest = 1451 and S2C_GroupSrcRequest = 1452.
        /// S2C_GroupDstRequest = 1453 follows without a request of its own.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GroupSrcRequest", Value = 1451)]
        C2S_GroupSrcRequest = 1451,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GroupSrcRequest", Value = 1452)]
        S2C_GroupSrcRequest = 1452,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GroupDstRequest", Value = 1453)]
        S2C_GroupDstRequest = 1453,

        /// <summary>
        /// C2S_GroupDstReply = 1454 is answered by S2C_GroupDstReply = 1455. S2C_GroupSrcReply =
        /// 1456 follows as a standalone member, so the Src and Dst members are not in mirrored
        /// positions.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GroupDstReply", Value = 1454)]
        C2S_GroupDstReply = 1454,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GroupDstReply", Value = 1455)]
        S2C_GroupDstReply = 1455,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GroupSrcReply", Value = 1456)]
        S2C_GroupSrcReply = 1456,

        /// <summary>
        /// GroupKick 1457/1458, GroupLeave 1459/1460 and GroupGet 1461/1462 return to odd requests.
        /// Three standalone S2C members follow: GroupUpdate 1463, GroupMemberUpdate 1464 and
        /// GroupCreate 1465.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GroupKick", Value = 1457)]
        C2S_GroupKick = 1457,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GroupKick", Value = 1458)]
        S2C_GroupKick = 1458,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GroupLeave", Value = 1459)]
        C2S_GroupLeave = 1459,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GroupLeave", Value = 1460)]
        S2C_GroupLeave = 1460,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GroupGet", Value = 1461)]
        C2S_GroupGet = 1461,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GroupGet", Value = 1462)]
        S2C_GroupGet = 1462,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GroupUpdate", Value = 1463)]
        S2C_GroupUpdate = 1463,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GroupMemberUpdate", Value = 1464)]
        S2C_GroupMemberUpdate = 1464,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GroupCreate", Value = 1465)]
        S2C_GroupCreate = 1465,
        /// <summary>
        /// The candidate team members use 1500 to 1507 as four even-valued request/reply pairs
        /// (Get, Add, Set, Remove). They are separate from the GetTeam and SetTeam members at 133
        /// to 136.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_GetCandidateTeam", Value = 1500)]
        C2S_GetCandidateTeam = 1500,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_GetCandidateTeam", Value = 1501)]
        S2C_GetCandidateTeam = 1501,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_AddCandidateTeam", Value = 1502)]
        C2S_AddCandidateTeam = 1502,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_AddCandidateTeam", Value = 1503)]
        S2C_AddCandidateTeam = 1503,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_SetCandidateTeam", Value = 1504)]
        C2S_SetCandidateTeam = 1504,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_SetCandidateTeam", Value = 1505)]
        S2C_SetCandidateTeam = 1505,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_RemoveCandidateTeam", Value = 1506)]
        C2S_RemoveCandidateTeam = 1506,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_RemoveCandidateTeam", Value = 1507)]
        S2C_RemoveCandidateTeam = 1507,
        /// <summary>
        /// The adventure members run from 1551 to 1570 as ten request/reply pairs with odd
        /// requests, from AdventureEnter 1551/1552 through AdventureFarm 1569/1570, with no
        /// standalone members.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_AdventureEnter", Value = 1551)]
        C2S_AdventureEnter = 1551,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_AdventureEnter", Value = 1552)]
        S2C_AdventureEnter = 1552,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_AdventureNext", Value = 1553)]
        C2S_AdventureNext = 1553,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_AdventureNext", Value = 1554)]
        S2C_AdventureNext = 1554,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_AdventureCombatBegin", Value = 1555)]
        C2S_AdventureCombatBegin = 1555,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_AdventureCombatBegin", Value = 1556)]
        S2C_AdventureCombatBegin = 1556,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_AdventureCombatEnd", Value = 1557)]
        C2S_AdventureCombatEnd = 1557,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_AdventureCombatEnd", Value = 1558)]
        S2C_AdventureCombatEnd = 1558,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_AdventureLevelup", Value = 1559)]
        C2S_AdventureLevelup = 1559,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_AdventureLevelup", Value = 1560)]
        S2C_AdventureLevelup = 1560,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_AdventureMaxLevelReward", Value = 1561)]
        C2S_AdventureMaxLevelReward = 1561,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_AdventureMaxLevelReward", Value = 1562)]
        S2C_AdventureMaxLevelReward = 1562,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_AdventureBoxReward", Value = 1563)]
        C2S_AdventureBoxReward = 1563,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_AdventureBoxReward", Value = 1564)]
        S2C_AdventureBoxReward = 1564,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_AdventureEventChoice", Value = 1565)]
        C2S_AdventureEventChoice = 1565,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_AdventureEventChoice", Value = 1566)]
        S2C_AdventureEventChoice = 1566,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_AdventureReset", Value = 1567)]
        C2S_AdventureReset = 1567,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_AdventureReset", Value = 1568)]
        S2C_AdventureReset = 1568,

        [global::ProtoBuf.ProtoEnum(Name = @"C2S_AdventureFarm", Value = 1569)]
        C2S_AdventureFarm = 1569,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_AdventureFarm", Value = 1570)]
        S2C_AdventureFarm = 1570,
        /// <summary>
        /// C2S_ShopCardInfo = 1600 and S2C_ShopCardInfo = 1601 are the last members, and 1601 is
        /// the largest value in the enum, so every value encodes in at most two varint bytes.
        /// Because the final member has no trailing comma, adding a member after it needs a comma
        /// on that line.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"C2S_ShopCardInfo", Value = 1600)]
        C2S_ShopCardInfo = 1600,

        [global::ProtoBuf.ProtoEnum(Name = @"S2C_ShopCardInfo", Value = 1601)]
        S2C_ShopCardInfo = 1601
    }
}

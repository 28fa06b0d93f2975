// Stand-in for the game's lobby server: the shop (skins, hiding objects, name colour, titles, barrage styles,
// trails, diamond gift packs, timed chests), priced from the tables the client loads.
using System;
using System.Collections.Generic;
using com.dorsavik.protobuf;
using DorsaVik;

namespace GameServerStandIn
{
    public partial class Server
    {
        /// <summary>What a chest holds (the tables give only its opening time); the big chest bought outright
        /// (BuyBox -1, BigBoxDiamonds) holds what 19003 does.</summary>
        public static readonly Dictionary<int, string> BoxRewards = new Dictionary<int, string>
        {
            { 19002, "15001_100;15003_1" },
            { 19003, "15001_300;15002_1" },
        };
        public const int BigBoxDiamonds = 20;
        /// <summary>Daily task type counted by a shop purchase.</summary>
        private const int ShopTask = 4;

        private void RegisterShop(Register on)
        {
            on(ProtocolEnum.C2S_UpdateCharacter, BuySkin);
            on(ProtocolEnum.C2S_USE_Character, UseSkin);
            on(ProtocolEnum.C2S_ChangeUsingCharacter, ChooseCharacter);
            on(ProtocolEnum.C2S_BuyShape, BuyShape);
            on(ProtocolEnum.C2S_Check_Reward, CheckReward);
            on(ProtocolEnum.C2S_ChangeNameColor, ChangeColor);
            on(ProtocolEnum.C2S_USE_TITLE, UseTitle);
            on(ProtocolEnum.C2S_USE_BARRAGE, UseBarrage);
            on(ProtocolEnum.C2S_UNLOCK_TRACK, BuyTrack);
            on(ProtocolEnum.C2S_USE_TRACK, UseTrack);
            on(ProtocolEnum.C2S_DIAMOND_BUY, BuyGift);
            on(ProtocolEnum.C2S_StartOpenBox, StartOpenBox);
            on(ProtocolEnum.C2S_OpenBox, OpenBox);
            on(ProtocolEnum.C2S_Buy_Box, BuyBox);
            on(ProtocolEnum.C2S_Box_Ad, BoxAd);
        }

        /// <summary>A skin at its SkinCfg price in the currency asked for ("15001_800" or "15001_N;15002_M";
        /// a negative price is not for sale).</summary>
        private void BuySkin(Link link, UserState user, byte[] body)
        {
            var request = Read<C2SUpdateCharacter>(body);
            var price = Tables.Items(Tables.Text("SkinNew", request.characterId, "Price")).Find(p => p.id == request.currencyType);
            bool success = price != null && !user.Profile.userCharacter.characterList.Contains(request.characterId)
                && Pay(user, price.id, price.count);
            if (success)
            {
                Grant(user, new List<PbItem> { new PbItem { id = request.characterId, count = 1 } });
                Progress(user, ShopTask);
            }
            link.Send((int)ProtocolEnum.S2C_ChangeCharacter_Ret, new S2CUpdateCharacter_Ret { success = success, characterId = request.characterId });
        }

        private void UseSkin(Link link, UserState user, byte[] body)
        {
            int id = Read<C2SUseCharacter>(body).characterId;
            if (user.Profile.userCharacter.characterList.Contains(id))
                user.Profile.userCharacter.usingCharacterId = id;
            link.Send((int)ProtocolEnum.S2C_UserCharacter_Update, user.Profile.userCharacter);
        }

        private void ChooseCharacter(Link link, UserState user, byte[] body)
        {
            var request = Read<C2SChangeUsingCharacter>(body);
            user.Profile.userCharacter.usingIndex = request.index;
            link.Send((int)ProtocolEnum.S2C_ChangeUsingCharacter, request);
        }

        /// <summary>A random hiding object not yet owned on the map, free (after a parts ad), for a parts
        /// coupon, or at GoldShopCfg 1205000; refused when the map is complete or the user can't pay.</summary>
        private void BuyShape(Link link, UserState user, byte[] body)
        {
            var request = Read<C2SUnlockObject>(body);
            var storage = user.Profile.userStorage;
            var map = storage.mapObject.Find(m => m.mapId == request.sceneId);
            var locked = new List<int>();
            foreach (var obj in Tables.Column("Objects", "map"))
                if (obj.Value == request.sceneId.ToString() && !storage.shapeList.Contains(obj.Key))
                    locked.Add(obj.Key);
            bool success = map != null && locked.Count > 0 && (request.isFree || Pay(user, 15003, 1)
                || Pay(user, 15001, Tables.Int("GoldShop", 1205000, "gold")));
            var reply = new S2CUnlockObject { success = success, sceneId = request.sceneId };
            if (success)
            {
                reply.objId = locked[random.Next(locked.Count)];
                map.unlockId.Add(reply.objId);
                storage.shapeList.Add(reply.objId);
                var shapes = new pbUserShapeUpdate();
                shapes.shapeList.AddRange(storage.shapeList);
                link.Send((int)ProtocolEnum.S2C_UserShape_Update, shapes);
                Progress(user, ShopTask);
            }
            link.Send((int)ProtocolEnum.S2C_BuyShape_Ret, reply);
        }

        /// <summary>A map's collection reward, once, when all its objects are owned: the sum of its objects'
        /// ObjectsCfg gold. Before that the request gets no answer (the client toasts every 1039 as gold won).</summary>
        private void CheckReward(Link link, UserState user, byte[] body)
        {
            int sceneId = Read<C2SCheckReward>(body).sceneId;
            var map = user.Profile.userStorage.mapObject.Find(m => m.mapId == sceneId);
            if (map == null || map.unlockId.Count < map.objNum || !user.RewardedMaps.Add(sceneId))
                return;
            int gold = 0;
            foreach (var obj in Tables.Column("Objects", "map"))
                if (obj.Value == sceneId.ToString())
                    gold += Tables.Int("Objects", obj.Key, "gold");
            Grant(user, new List<PbItem> { new PbItem { id = 15001, count = gold } });
            link.Send((int)ProtocolEnum.S2C_Check_Reward, new S2CCheckReward { gold = gold });
        }

        /// <summary>A random other ColorCfg colour at GoldShopCfg 1204.</summary>
        private void ChangeColor(Link link, UserState user, byte[] body)
        {
            var extra = user.Profile.userExtra;
            bool success = Pay(user, 15001, Tables.Int("GoldShop", 1204, "gold"));
            if (success)
            {
                var colors = new List<int>(Tables.Column("Color", "colorr").Keys);
                colors.Remove(extra.nameColorId);
                extra.nameColorId = colors[random.Next(colors.Count)];
                Progress(user, ShopTask);
            }
            link.Send((int)ProtocolEnum.S2C_ChangeNameColor, new S2CChangNameColor { success = success, colorId = extra.nameColorId });
        }

        /// <summary>Titles are won, not bought: an owned one (or 0, none) is worn.</summary>
        private void UseTitle(Link link, UserState user, byte[] body)
        {
            int id = Read<C2SUseTitle>(body).titleId;
            var titles = user.Profile.userTitle;
            if (id == 0 || titles.titles.Exists(t => t.id == id))
                titles.usingId = id;
            link.Send((int)ProtocolEnum.S2C_TITLE_CHANGE, titles);
        }

        private void UseBarrage(Link link, UserState user, byte[] body)
        {
            int id = Read<C2SUserBarrage>(body).barrageId;
            var barrages = user.Profile.userBarrage;
            if (id == 0 || barrages.barrages.Exists(b => b.id == id))
                barrages.usingId = id;
            link.Send((int)ProtocolEnum.S2C_BARRAGE_CHANGE, barrages);
        }

        /// <summary>A trail at its TrackCfg price ("15001_500").</summary>
        private void BuyTrack(Link link, UserState user, byte[] body)
        {
            int id = Read<C2SUnlockTrack>(body).trackId;
            var tracks = user.Profile.userTrack;
            var price = Tables.Items(Tables.Text("Track", id, "price"));
            if (price.Count > 0 && !tracks.tracks.Exists(t => t.id == id) && Pay(user, price[0].id, price[0].count))
            {
                tracks.tracks.Add(new PBTrack { id = id });
                Progress(user, ShopTask);
            }
            link.Send((int)ProtocolEnum.S2C_TRACK_CHANGE, tracks);
        }

        private void UseTrack(Link link, UserState user, byte[] body)
        {
            int id = Read<C2SUseTrack>(body).trackId;
            var tracks = user.Profile.userTrack;
            if (id == 0 || tracks.tracks.Exists(t => t.id == id))
                tracks.usingId = id;
            link.Send((int)ProtocolEnum.S2C_TRACK_CHANGE, tracks);
        }

        /// <summary>A ShopCfg2 gift pack for its diamonds, once: its items, the bought ids (1073), then 1076.
        /// Pack 5 doubles the gold won in rounds, pack 8 removes the ads from the next login. A refused pack gets no
        /// 1076 (the client shows 1076 as bought).</summary>
        private void BuyGift(Link link, UserState user, byte[] body)
        {
            int id = Read<C2SDiamondBuy>(body).chargeId;
            var profile = user.Profile;
            if (!Tables.Column("Shop2", "diamond").ContainsKey(id) || profile.chargeIds.Contains(id)
                || !Pay(user, 15004, Tables.Int("Shop2", id, "diamond")))
            {
                Console.WriteLine("GameServer: gift pack " + id + " refused to " + user.Key);
                return;
            }
            Grant(user, Tables.Items(Tables.Text("Shop2", id, "items")));
            profile.chargeIds.Add(id);
            if (id == 5)
                profile.goldMultiple = 2;
            if (id == 8)
                profile.shieldAdvertisement = true;
            var bought = new PBUserChargeIds();
            bought.id.AddRange(profile.chargeIds);
            link.Send((int)ProtocolEnum.S2C_CHARGE_CHANGE, bought);
            Progress(user, ShopTask);
            link.Send((int)ProtocolEnum.S2C_DIAMOND_BUY_SUC, new S2CChargeSuc { chargeId = id });
        }

        /// <summary>Seconds left on a chest slot: its BoxCfg OpenTime, less the time since it started opening.</summary>
        private int BoxSecondsLeft(UserState user, int index)
        {
            int time = Tables.Int("Box", user.Boxes.boxIds[index], "OpenTime");
            if (index != user.Boxes.openIndex)
                return time;
            return Math.Max(0, time - (int)(DateTime.Now - user.OpenStarted).TotalSeconds);
        }

        private PBUserBox BoxState(UserState user)
        {
            var boxes = user.Boxes;
            boxes.lastOpenSecond = boxes.openIndex < 0 ? 0 : BoxSecondsLeft(user, boxes.openIndex);
            return boxes;
        }

        private bool IsBox(UserState user, int index)
        {
            return index >= 0 && index < user.Boxes.boxIds.Count && user.Boxes.boxIds[index] != 0;
        }

        /// <summary>Empties a chest slot and grants what the chest holds.</summary>
        private List<PbItem> TakeBox(UserState user, int box, int index)
        {
            if (index >= 0)
            {
                user.Boxes.boxIds[index] = 0;
                if (index == user.Boxes.openIndex)
                    user.Boxes.openIndex = -1;
            }
            var items = Tables.Items(BoxRewards[box]);
            Grant(user, items);
            return items;
        }

        /// <summary>One chest at a time opens.</summary>
        private void StartOpenBox(Link link, UserState user, byte[] body)
        {
            int index = Read<C2SOpenBox>(body).index;
            if (user.Boxes.openIndex < 0 && IsBox(user, index))
            {
                user.Boxes.openIndex = index;
                user.OpenStarted = DateTime.Now;
            }
            link.Send((int)ProtocolEnum.S2C_UserBox_Update, BoxState(user));
        }

        /// <summary>The opening chest, once its time is up; else no items.</summary>
        private void OpenBox(Link link, UserState user, byte[] body)
        {
            int index = Read<C2SOpenBox>(body).index;
            var opened = new S2COpenBox();
            if (index == user.Boxes.openIndex && IsBox(user, index) && BoxSecondsLeft(user, index) == 0)
                opened.items.AddRange(TakeBox(user, user.Boxes.boxIds[index], index));
            link.Send((int)ProtocolEnum.S2C_UserBox_Update, BoxState(user));
            link.Send((int)ProtocolEnum.S2C_OpenBox, opened);
        }

        /// <summary>Opens a chest now for a diamond per started minute left, or (index -1) buys the big
        /// chest for BigBoxDiamonds; no items when the diamonds fall short.</summary>
        private void BuyBox(Link link, UserState user, byte[] body)
        {
            int index = Read<C2SOpenBox>(body).index;
            var opened = new S2COpenBox();
            if (index == -1 && Pay(user, 15004, BigBoxDiamonds))
                opened.items.AddRange(TakeBox(user, 19003, -1));
            else if (IsBox(user, index) && Pay(user, 15004, (BoxSecondsLeft(user, index) + 59) / 60))
                opened.items.AddRange(TakeBox(user, user.Boxes.boxIds[index], index));
            link.Send((int)ProtocolEnum.S2C_UserBox_Update, BoxState(user));
            link.Send((int)ProtocolEnum.S2C_Buy_Box, opened);
        }

        private void BoxAd(Link link, UserState user, byte[] body)
        {
            link.Send((int)ProtocolEnum.S2C_Box_Ad, null);
        }
    }
}

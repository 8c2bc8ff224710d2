// Stands in for the game's server logic: players kept in memory and one handler per request class of
// the client, each answering with "status" and the fields the client reads, computed from the request
// and the player's stored state. Amounts are in credits, hundredths of a displayed coin.
// The games are the SGSlotGameInfo assets found under src/Resources (m_id, m_name); the lobby lists them
// on "slot_center" pages keyed by page number ("0", "1", ...: SlotTrackPageLoader numbers the pages it
// shows and HSSlotTrackIconLoader looks them up so), whose "mobile_prefab" is "SlotTrackPage", six icons
// a page (keys "0".."5", type "game", attributes.asset = the game's short name: its name without spaces
// and punctuation).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace StandIns
{
	public partial class Players
	{
		public const long StartCredits = 1000000;
		/// <summary>Operator settings: builds below MinimumVersion must update; builds below CurrentVersion are offered the update, which ForceUpdate makes a must (version codes: "1.0.0" is 100).</summary>
		public int MinimumVersion = 90;
		public int CurrentVersion = 100;
		public bool ForceUpdate;
		/// <summary>Operator setting: how long each tournament runs, in seconds of wall clock.</summary>
		public int TournamentSeconds = 600;
		const int SessionBonusSeconds = 3600;
		const long TournamentBasePrize = 500000;
		const long GiftAmount = 10000;
		const int IconsPerPage = 6;
		static readonly long[] s_denominations = { 100, 200, 500, 1000, 2500, 5000, 10000, 25000 };
		static readonly int[] s_autoSpinTiers = { 10, 25, 50, 100 };
		static readonly long[] s_wedges = { 20000, 50000, 30000, 100000, 25000, 75000, 40000, 200000 };
		static readonly Dictionary<int, long> s_dayTiers = new Dictionary<int, long> { { 1, 0 }, { 2, 10000 }, { 3, 20000 }, { 4, 30000 }, { 5, 50000 } };
		static readonly Dictionary<int, long> s_friendTiers = new Dictionary<int, long> { { 0, 0 }, { 1, 5000 }, { 5, 25000 }, { 10, 50000 } };
		static readonly int[] s_payTable = { 50, 30, 20 };

		class Game
		{
			public int Id;
			public string Name;
			public string ShortName;
			public int UnlockLevel;
			/// <summary>The lines a bet covers, from the game's payline data (0 where it has none).</summary>
			public int BetLines;
		}

		class Gift
		{
			public int Index;
			public string Giver;
			public long Amount;
		}

		class Player
		{
			public int Id;
			public string Uuid;
			public string FacebookId;
			/// <summary>The Facebook user's name, learnt from the token at a Facebook login; null for a guest.</summary>
			public string Name;
			public int Platform;
			public long Credits = StartCredits;
			public int Level = 1;
			public long Experience;
			public long TotalExperience;
			public int Spins;
			public int SessionSpins;
			public long Payouts;
			public long LastBet = s_denominations[0];
			public DateTime Created;
			public DateTime LastLogin;
			public int LoginDays;
			public int Sessions;
			public DateTime NextSessionBonus;
			public long LastWheelCollect;
			public int WheelStreak;
			public DateTime WheelDay;
			public int WheelWedge;
			public bool ReviewCollected;
			public List<string> Flags = new List<string> { "age_gate" };
			public JObject Settings = new JObject { ["music"] = true, ["soundEffects"] = true, ["notifications"] = true, ["specialeffects"] = true };
			public List<Gift> Gifts = new List<Gift>();
			public int NextGiftIndex = 1;
			public int GiftsReceived;
			public int GiftsGiven;
			/// <summary>The day of each gift the player collected, one entry a gift.</summary>
			public List<DateTime> CollectedOn = new List<DateTime>();
			public Dictionary<string, DateTime> Asks = new Dictionary<string, DateTime>();
			public HashSet<string> Gifted = new HashSet<string>();
			public HashSet<string> Invited = new HashSet<string>();
			public HashSet<string> Asked = new HashSet<string>();
			public int CurrentGame;
			public HashSet<int> PreviewsSeen = new HashSet<int>();
		}

		class Entry
		{
			public long Score;
			public long Contribution;
			public bool Collected;
		}

		readonly object m_lock = new object();
		readonly Random m_random = new Random();
		readonly Bundles m_bundles;
		readonly string m_url;
		readonly List<Game> m_games = new List<Game>();
		readonly Dictionary<int, Player> m_players = new Dictionary<int, Player>();
		readonly Dictionary<long, Dictionary<int, Entry>> m_tournaments = new Dictionary<long, Dictionary<int, Entry>>();
		readonly Dictionary<string, Func<Call, JObject>> m_handlers;
		int m_nextId = 1000;

		/// <summary>Operator settings: games taken down (listed as disabled and refused), the game in preview (an exclusive first look, open at every level until PreviewEnds), the idle times the client is told (idle_game) and the seconds without a touch after which it pauses its poll (visible_config.poll_timeout).</summary>
		public readonly HashSet<int> DisabledGames = new HashSet<int>();
		public int PreviewGame;
		public DateTime PreviewEnds;
		public int IdleSessionSeconds = 120;
		public int IdleRestartSeconds = 1800;
		public int PollTimeoutSeconds = 600;

		/// <summary>Sent as visible_config.can_cheat: whether the clients offer their cheats (off unless turned on).</summary>
		public bool CanCheat { get; set; }

		/// <summary>Whether the lobby's banner ads include one that opens the table games popup (off unless turned on).</summary>
		public bool TableGamesAd { get; set; }

		public Players(string resources, Bundles bundles, string url)
		{
			m_bundles = bundles;
			m_url = url;
			foreach (string file in Directory.GetFiles(resources, "*.asset.json", SearchOption.AllDirectories))
			{
				JObject asset = JObject.Parse(File.ReadAllText(file));
				if ((string)asset["type"] != "RENNOTIA.Foundation.Slot.SGSlotGameInfo" || asset["fields"] == null) continue;
				string name = (string)asset["fields"]["m_name"] ?? Path.GetFileName(file);
				m_games.Add(new Game { Id = (int?)asset["fields"]["m_id"] ?? 0, Name = name, ShortName = new string(name.Where(char.IsLetterOrDigit).ToArray()), BetLines = ReadBetLines(resources, asset) });
			}
			m_games.Sort((a, b) => a.Id.CompareTo(b.Id));
			for (int i = 0; i < m_games.Count; i++) m_games[i].UnlockLevel = 1 + 2 * i;
			m_handlers = new Dictionary<string, Func<Call, JObject>>
			{
				{ "HSUUIDConfigServerRequest", UUIDConfig },
				{ "HSGuestLoginServerRequest", c => Login(c, false) },
				{ "HSFacebookLoginServerRequest", c => Login(c, true) },
				{ "HSLobbyReLoadServerRequest", LobbyReload },
				{ "HSPollServerRequest", Poll },
				{ "HSSpinRequest", Spin },
				{ "HSGameLoadServerRequest", GameLoad },
				{ "HSSessionBonusServerRequest", SessionBonus },
				{ "HSBonusWheelCollectServerRequest", WheelCollect },
				{ "HSTournamentCollectRequest", TournamentCollect },
				{ "HSAgeGateConfirmServerRequest", ConfirmFlags },
				{ "HSAppReviewCollectServerRequest", ReviewCollect },
				{ "HSGiftInfoServerRequest", c => Reply(Find(c, "player_id"), "friends") },
				{ "HSAcceptGiftRequest", AcceptGift },
				{ "HSAcceptAllGiftsRequest", AcceptAllGifts },
				{ "HSDeclineRequestRequest", Decline },
				{ "HSSendRequestRequest", SendRequest },
				{ "HSSaveSettingsRequest", SaveSettings },
				{ "HSBaseServerRequest", LoyaltyRefresh },
				{ "HSStoreDataServerRequest", StoreShops },
				{ "HSPurchaseVerificationRequest", VerifyPurchase },
				{ "HSReportGiftedRequest", ReportGifted },
				{ "HSAwardCreditsServerRequest", AwardCredits },
			};
		}

		/// <summary>Runs the handler of a request class, one request at a time.</summary>
		public JObject Handle(string request, Call call)
		{
			Func<Call, JObject> handler;
			if (!m_handlers.TryGetValue(request, out handler)) throw new ServerError("not_found", "No handler for " + request);
			lock (m_lock) return handler(call);
		}

		#region Requests

		/// <summary>A device without a uuid gets a new one; a known one gets its player's id and credits.</summary>
		JObject UUIDConfig(Call call)
		{
			string uuid = call.Get("uuid");
			if (string.IsNullOrEmpty(uuid)) uuid = Guid.NewGuid().ToString("N");
			Player player = m_players.Values.FirstOrDefault(p => p.Uuid == uuid);
			JObject json = player != null ? new JObject { ["id"] = player.Id, ["uuid"] = uuid, ["credits"] = player.Credits } : new JObject { ["uuid"] = uuid };
			return new JObject { ["status"] = "ok", ["player"] = json, ["manifest"] = m_bundles.Manifest(), ["minimum_version"] = MinimumVersion, ["app_store_url"] = StoreUrl(call) };
		}

		/// <summary>Finds the Facebook user's player (the token names the user) or the device's, or creates one with the starting credits.</summary>
		JObject Login(Call call, bool facebook)
		{
			string token = call.Get("accessToken"), facebookId = null, name = null;
			if (facebook && string.IsNullOrEmpty(token)) throw new ServerError("facebook_token_missing", "A Facebook login needs an access token");
			// As the real server asks Facebook who the token belongs to, the stand-in reads it by the SDK stand-in's rule.
			if (facebook && !FB.TryReadToken(token, out facebookId, out name)) throw new ServerError("facebook_token_invalid", "The access token names no Facebook user");
			string uuid = call.Get("uuid");
			if (string.IsNullOrEmpty(uuid)) uuid = Guid.NewGuid().ToString("N");
			DateTime now = DateTime.UtcNow;
			Player player = (facebook ? ByFacebookId(facebookId) : null) ?? m_players.Values.FirstOrDefault(p => p.Uuid == uuid);
			if (player == null)
			{
				player = new Player { Id = m_nextId++, Uuid = uuid, Created = now, NextSessionBonus = now };
				m_players[player.Id] = player;
			}
			if (player.LastLogin.Date != now.Date) player.LoginDays = player.LastLogin.Date == now.Date.AddDays(-1) ? player.LoginDays + 1 : 1;
			player.LastLogin = now;
			player.Sessions++;
			player.SessionSpins = 0;
			player.Platform = (int)Number(call.Get("platform"));
			if (facebook)
			{
				player.FacebookId = facebookId;
				player.Name = name;
			}
			JObject reply = Reply(player, "player", "games", "containers", "settings", "visible_config", "friends");
			reply["share"] = Share();
			reply["features"] = Features(player, "periodic_bonus", "daily_bonus_wheel", "one_time_flags", "game_locking", "tournament", "soft_update", "rate_the_app", "idle_game", "game_preview", "cash_wheel", "pick_a_prize", "challenges", "date_challenges", "jackpots");
			AddLoyalty(player, (JObject)reply["features"]);
			AddTrack(player, reply, true);
			AddLoginPopups(player, facebook, reply);
			reply["manifest"] = m_bundles.Manifest();
			reply["minimum_version"] = MinimumVersion;
			reply["connection_type"] = "WWW";
			reply["app_store_url"] = StoreUrl(call);
			return reply;
		}

		/// <summary>
		/// The lobby again; "refresh" names the extra features the client asks for. The one-time flags
		/// and the day's wheel are only in the login reply: the client fills its records in place and
		/// would append their lists a second time.
		/// </summary>
		JObject LobbyReload(Call call)
		{
			Player player = Find(call, "player_id");
			JObject reply = Reply(player, "player", "games", "containers", "settings", "visible_config");
			JObject features = Features(player, "periodic_bonus", "game_locking", "tournament", "soft_update");
			reply["features"] = features;
			foreach (string refresh in call.List("refresh"))
			{
				if (refresh == "game_preview") features["game_preview"] = GamePreview(player);
				if (refresh == "loyalty_v2") AddLoyalty(player, features);
			}
			reply["manifest"] = m_bundles.Manifest();
			return reply;
		}

		JObject Poll(Call call)
		{
			Player player = Find(call, "player_id");
			JObject reply = Reply(player);
			reply["features"] = Features(player, "tournament");
			return reply;
		}

		/// <summary>
		/// Checks the key as HSSpinRequest makes it (salt, player, bet, win and the lifetime payouts
		/// the client last received) and that the line bet is one of the player's denominations (the
		/// table the client is sent), then moves the credits by the bet and the reported win.
		/// </summary>
		JObject Spin(Call call)
		{
			Player player = Find(call, "player");
			Game game = FindGame(call, player);
			long bet = call.Long("creditsBet"), won = call.Long("creditsWon"), lineBet = call.Long("lineBet");
			if (Md5("SPIN_KEY_SALT_PLACEHOLDER" + player.Id + bet + won + player.Payouts) != call.Get("key")) throw new ServerError("invalid_key", "The spin key does not match");
			if (bet <= 0 || !Denominations(player).Contains(lineBet) || bet % lineBet != 0 || won < 0) throw new ServerError("invalid_bet", "Bet " + bet + " at " + lineBet + " a line, win " + won);
			if (bet > player.Credits) throw new ServerError("insufficient_credits", "Bet " + bet + " is more than the " + player.Credits + " credits");
			player.Credits += won - bet;
			player.Spins++;
			player.SessionSpins++;
			player.Payouts += won;
			player.LastBet = lineBet;
			player.CurrentGame = game.Id;
			Entry entry = TournamentEntry(CurrentTournament(), player);
			entry.Score += won;
			entry.Contribution += bet / 100;
			int level = player.Level;
			TrackSpin(player, bet);
			AddExperience(player, bet / 100);
			JObject reply = Reply(player, "player");
			reply["retry"] = false;
			if (player.Level > level)
			{
				reply["level_up"] = new JObject { ["credits"] = LevelUpCredits(player.Level), ["auto_spin_tiers"] = new JArray(s_autoSpinTiers), ["denominations"] = new JArray(Denominations(player)) };
				reply["features"] = Features(player, "game_locking");
				reply["games"] = Games(player);
				AddUnlockPopups(player, level, (JObject)reply["features"]);
			}
			MinigameSpin(player, game, bet, lineBet, reply);
			AddTrack(player, reply, false);
			return reply;
		}

		JObject GameLoad(Call call)
		{
			Player player = Find(call, "player");
			player.CurrentGame = FindGame(call, player).Id;
			JObject reply = Reply(player, "player");
			reply["features"] = Features(player, "tournament");
			return reply;
		}

		/// <summary>The periodic bonus, once its time has come; it grows with the level.</summary>
		JObject SessionBonus(Call call)
		{
			Player player = Find(call, "player_id");
			DateTime now = DateTime.UtcNow;
			if (now < player.NextSessionBonus) throw new ServerError("bonus_not_ready", "The next bonus is in " + (int)(player.NextSessionBonus - now).TotalSeconds + " s");
			player.Credits += SessionBonusAmount(player);
			player.NextSessionBonus = now.AddSeconds(SessionBonusSeconds);
			JObject reply = Reply(player, "player");
			reply["features"] = Features(player, "periodic_bonus");
			return reply;
		}

		/// <summary>
		/// Checks the key as HSBonusWheelCollectServerRequest makes it (salt, player, friend count and
		/// the last collect time the client received), then pays the wedge shown plus the day and
		/// friend tiers; once a day.
		/// </summary>
		JObject WheelCollect(Call call)
		{
			Player player = Find(call, "player_id");
			long friends = call.Long("friend_count");
			if (Md5("SERVER_SALT_PLACEHOLDER" + player.Id + friends + player.LastWheelCollect) != call.Get("key")) throw new ServerError("invalid_key", "The wheel key does not match");
			int days = WheelDays(player);
			if (days == 0) throw new ServerError("already_collected", "The daily bonus was collected today");
			player.Credits += s_wedges[player.WheelWedge] + Tier(s_dayTiers, days) + Tier(s_friendTiers, friends);
			player.WheelStreak = days;
			player.LastWheelCollect = new DateTimeOffset(DateTime.UtcNow).ToUnixTimeSeconds();
			JObject reply = Reply(player, "player");
			reply["features"] = new JObject { ["daily_bonus_wheel"] = Wheel(player, false) };
			return reply;
		}

		/// <summary>Pays the player's place in the oldest finished tournament not collected yet.</summary>
		JObject TournamentCollect(Call call)
		{
			Player player = Find(call, "player_id");
			long id = FinishedTournament(player);
			if (id < 0) throw new ServerError("nothing_to_collect", "No finished tournament to collect");
			player.Credits += TournamentPayout(id, player);
			m_tournaments[id][player.Id].Collected = true;
			JObject reply = Reply(player, "player");
			reply["features"] = Features(player, "tournament");
			return reply;
		}

		/// <summary>Clears the confirmed one-time flags; the reply lists the ones cleared.</summary>
		JObject ConfirmFlags(Call call)
		{
			Player player = Find(call, "player_id");
			JArray cleared = new JArray();
			foreach (string flag in call.All("flags[]"))
			{
				if (player.Flags.Remove(flag)) cleared.Add(flag);
			}
			JObject reply = Reply(player);
			reply["flags"] = cleared;
			return reply;
		}

		JObject ReviewCollect(Call call)
		{
			Player player = Find(call, "player_id");
			if (player.ReviewCollected) throw new ServerError("already_collected", "The review reward was collected");
			player.ReviewCollected = true;
			player.Credits += call.Get("reward_yes_no") == "1" ? 100000 : 50000;
			return Reply(player, "player");
		}

		/// <summary>
		/// The answers to gift taps carry no gift list: the client marks what it took in its own list,
		/// by whose gifts the gift centre finds its collected tiles, and a new list would replace them;
		/// the rest of the friends record comes along (the gifts the player can still receive today).
		/// </summary>
		JObject AcceptGift(Call call)
		{
			Player player = Find(call, "player_id");
			long index = call.Long("gift_index");
			Gift gift = player.Gifts.FirstOrDefault(g => g.Index == index);
			if (gift == null) throw new ServerError("unknown_gift", "No gift " + index);
			player.Gifts.Remove(gift);
			player.Credits += gift.Amount;
			player.CollectedOn.Add(DateTime.UtcNow.Date);
			return FriendIds(player, "player");
		}

		JObject AcceptAllGifts(Call call)
		{
			Player player = Find(call, "player_id");
			if (player.Gifts.Count == 0) throw new ServerError("no_gifts", "No gifts to accept");
			player.Credits += player.Gifts.Sum(g => g.Amount);
			player.CollectedOn.AddRange(player.Gifts.Select(g => DateTime.UtcNow.Date));
			player.Gifts.Clear();
			return FriendIds(player, "player");
		}

		/// <summary>"gifts" are gift indexes, "asks" the Facebook ids of the askers.</summary>
		JObject Decline(Call call)
		{
			Player player = Find(call, "player_id");
			HashSet<string> gifts = new HashSet<string>(call.List("gifts"));
			player.Gifts.RemoveAll(g => gifts.Contains(g.Index.ToString()));
			foreach (string ask in call.List("asks")) player.Asks.Remove(ask);
			return FriendIds(player);
		}

		/// <summary>Gifts and asks reach the players with those Facebook ids; every id sent is remembered.</summary>
		JObject SendRequest(Call call)
		{
			Player player = Find(call, "player_id");
			string type = call.Get("type");
			List<string> ids = call.List("ids");
			if (type != "gift" && type != "invite" && type != "askfor") throw new ServerError("bad_request", "Unknown request type " + type);
			foreach (string id in ids)
			{
				Player friend = m_players.Values.FirstOrDefault(p => p.FacebookId == id && p != player);
				if (type == "gift")
				{
					player.Gifted.Add(id);
					player.GiftsGiven++;
					// A gift to a friend who asked answers the ask.
					player.Asks.Remove(id);
					if (friend != null)
					{
						friend.Gifts.Add(new Gift { Index = friend.NextGiftIndex++, Giver = player.FacebookId, Amount = GiftAmount });
						friend.GiftsReceived++;
					}
				}
				else if (type == "invite")
				{
					player.Invited.Add(id);
				}
				else
				{
					player.Asked.Add(id);
					if (friend != null && player.FacebookId != null) friend.Asks[player.FacebookId] = DateTime.UtcNow;
				}
			}
			JObject reply = FriendIds(player);
			reply["already_invited_ids"] = new JArray(player.Invited.ToArray());
			return reply;
		}

		/// <summary>"values" is Base64 of the settings JSON; the known switches are kept.</summary>
		JObject SaveSettings(Call call)
		{
			Player player = Find(call, "player_id");
			JObject values;
			try
			{
				values = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(call.Get("values") ?? string.Empty)));
			}
			catch (Exception e)
			{
				throw new ServerError("bad_request", "'values' is not Base64 JSON: " + e.Message);
			}
			foreach (JProperty setting in player.Settings.Properties().ToList())
			{
				if (values[setting.Name] != null && values[setting.Name].Type == JTokenType.Boolean) player.Settings[setting.Name] = values[setting.Name];
			}
			return Reply(player, "settings");
		}

		/// <summary>Coin packages; bigger ones give more per unit of cost and all grow with the level.</summary>
		JObject StoreData(Call call)
		{
			Player player = Find(call, "player_id");
			float[] costs = { 1.99f, 4.99f, 9.99f, 19.99f, 49.99f, 99.99f };
			JArray items = new JArray();
			for (int i = 0; i < costs.Length; i++)
			{
				long baseCredits = (long)Math.Round(costs[i] * 100) * 1000 * (10 + i) / 10;
				long credits = baseCredits * (10 + player.Level - 1) / 10;
				items.Add(new JObject
				{
					["id"] = i + 1, ["cost"] = costs[i], ["type"] = 0, ["base_credits"] = baseCredits, ["shop_credits"] = credits,
					["credits"] = credits, ["total_credits"] = credits, ["product_id"] = "coins_" + (i + 1),
					["percent_bonus"] = (int)((credits - baseCredits) * 100 / baseCredits), ["token"] = Md5(player.Id + ":" + (i + 1)),
				});
			}
			JObject reply = Reply(player, "player");
			reply["shop"] = new JArray { new JObject { ["id"] = 1, ["type"] = "coins", ["theme"] = "default", ["multiplier"] = 1, ["items"] = items } };
			return reply;
		}

		/// <summary>Checks the key as HSPurchaseVerificationRequest makes it, then refuses: billing is not paid for.</summary>
		JObject VerifyPurchase(Call call)
		{
			Player player = Find(call, "player_id");
			if (Md5("PURCHASE_VERIFICATION_SECRET_PLACEHOLDER" + player.Id + (call.Get("token") ?? string.Empty)) != call.Get("key")) throw new ServerError("invalid_key", "The purchase key does not match");
			if (PurchasesVerified) return VerifiedPurchase(player, call);
			throw new ServerError("billing_unavailable", "Purchases are not verified: billing is not available on this server");
		}

		JObject ReportGifted(Call call)
		{
			Player player = Find(call, "player_id");
			foreach (string id in call.List("ids")) player.Gifted.Add(id);
			return FriendIds(player);
		}

		/// <summary>The "friends" record without its gift list (only the login and gift info answers list the gifts, see AcceptGift), after the other records asked for.</summary>
		JObject FriendIds(Player player, params string[] records)
		{
			JObject reply = Reply(player, records.Append("friends").ToArray());
			((JObject)reply["friends"]).Remove("gifts");
			return reply;
		}

		/// <summary>Checks the key as HSAwardCreditsServerRequest makes it (salt, player, award, lifetime spins).</summary>
		JObject AwardCredits(Call call)
		{
			Player player = Find(call, "player_id");
			long award = call.Long("award");
			if (Md5("SERVER_SALT_PLACEHOLDER" + player.Id + award + player.Spins) != call.Get("key")) throw new ServerError("invalid_key", "The award key does not match");
			if (award <= 0) throw new ServerError("bad_request", "The award must be positive");
			player.Credits += award;
			return Reply(player, "player");
		}

		#endregion

		#region State

		Player Find(Call call, string key)
		{
			Player player;
			if (!m_players.TryGetValue((int)Number(call.Get(key)), out player)) throw new ServerError("unknown_player", "No player " + call.Get(key));
			return player;
		}

		Game FindGame(Call call, Player player)
		{
			long id = call.Long("game");
			Game game = m_games.FirstOrDefault(g => g.Id == id);
			if (game == null) throw new ServerError("unknown_game", "No game " + id);
			if (Locked(player, game)) throw new ServerError("game_locked", game.Name + " opens at level " + game.UnlockLevel);
			if (DisabledGames.Contains(game.Id)) throw new ServerError("game_disabled", game.Name + " is not available");
			return game;
		}

		/// <summary>An ok reply with the named parts of the player's state.</summary>
		JObject Reply(Player player, params string[] parts)
		{
			JObject reply = new JObject { ["status"] = "ok" };
			foreach (string part in parts)
			{
				switch (part)
				{
					case "player": reply["player"] = PlayerJson(player); break;
					case "games": reply["games"] = Games(player); break;
					case "containers": reply["containers"] = Containers(player); break;
					case "settings": reply["settings"] = (JObject)player.Settings.DeepClone(); break;
					case "friends": reply["friends"] = Friends(player); break;
					case "visible_config":
						reply["visible_config"] = new JObject
						{
							["can_cheat"] = CanCheat, ["big_win_threshold"] = 10, ["mobile_fb_incentive"] = 0, ["poll_seconds"] = 60, ["poll_timeout"] = PollTimeoutSeconds,
							["jackpots_enabled"] = JackpotsEnabled, ["tournament_enabled"] = true, ["app_store_link"] = null, ["new_cw_bets_dialog"] = CashWheelBetsDialog,
						};
						break;
				}
			}
			return reply;
		}

		/// <summary>The named records of "features", keyed by their [JsonObject] ids.</summary>
		JObject Features(Player player, params string[] names)
		{
			JObject features = new JObject();
			foreach (string name in names)
			{
				switch (name)
				{
					case "periodic_bonus": features[name] = new JObject { ["periodic_bonus_amount"] = SessionBonusAmount(player), ["seconds_to_next_bonus"] = Math.Max(0, (int)Math.Ceiling((player.NextSessionBonus - DateTime.UtcNow).TotalSeconds)) }; break;
					case "daily_bonus_wheel": if (OfferBonusWheel) features[name] = Wheel(player, true); break;
					case "one_time_flags": features[name] = new JObject { ["flags"] = new JArray(player.Flags.ToArray()) }; break;
					case "game_locking": features[name] = GameLocking(player); break;
					case "tournament": features[name] = Tournament(player); break;
					case "soft_update": features[name] = new JObject { ["current_version"] = CurrentVersion, ["force"] = ForceUpdate }; break;
					case "idle_game": features[name] = new JObject { ["default_seconds"] = IdleRestartSeconds, ["session_seconds"] = IdleSessionSeconds, ["header"] = "Still there?", ["message"] = "The game restarts after a while without play.", ["show_dialog"] = false }; break;
					case "game_preview": features[name] = GamePreview(player); break;
					case "cash_wheel": if (CashWheelGame != 0) features[name] = CashWheel(player, null); break;
					case "jackpots": if (JackpotsEnabled) features[name] = Jackpots(player, null); break;
					case "pick_a_prize": if (PickAPrizeGame != 0) features[name] = PickAPrize(player, null); break;
					case "challenges": if (Challenges.On) features[name] = ChallengeRecord(Challenges, player); break;
					case "date_challenges": if (DateChallenges.On) features[name] = ChallengeRecord(DateChallenges, player); break;
					case "rate_the_app": features[name] = new JObject { ["reward_yes"] = player.ReviewCollected ? 0 : 100000, ["reward_no"] = player.ReviewCollected ? 0 : 50000 }; break;
				}
			}
			return features;
		}

		JObject PlayerJson(Player p)
		{
			return new JObject
			{
				["id"] = p.Id, ["uuid"] = p.Uuid, ["credits"] = p.Credits, ["facebook_id"] = p.FacebookId, ["first_name"] = FirstName(p),
				["cheater"] = false, ["paying_player"] = false, ["create_date"] = p.Created.ToString("yyyy-MM-dd HH:mm:ss"),
				["days_since_creation"] = (int)(DateTime.UtcNow - p.Created).TotalDays, ["last_login_date"] = p.LastLogin.ToString("yyyy-MM-dd HH:mm:ss"),
				["consecutive_days_played"] = p.LoginDays, ["purchase_count"] = 0, ["lifetime_purchase_count"] = 0,
				["level"] = new JObject { ["slot"] = p.Level, ["table"] = 1 },
				["level_track"] = new JObject { ["slot"] = p.Level, ["table"] = 1, ["rank"] = 0 },
				["max_slot_level"] = 100, ["max_table_level"] = 100,
				["experience"] = new JObject { ["slot"] = p.Experience, ["table"] = 0 },
				["next_level_xp"] = new JObject { ["slot"] = ExperienceForLevel(p.Level), ["table"] = 0 },
				["total_xp"] = new JObject { ["slot"] = p.TotalExperience, ["table"] = 0 },
				["experience_multiplier"] = 1,
				["total_lifetime_spins"] = p.Spins, ["total_lifetime_payouts"] = p.Payouts, ["lifetime_sessions"] = p.Sessions,
				["client_sessions"] = p.Sessions, ["session_spins"] = p.SessionSpins, ["last_bet_amount"] = p.LastBet,
				["denominations"] = new JArray(Denominations(p)), ["auto_spin_tiers"] = new JArray(s_autoSpinTiers),
				["gift_amount"] = GiftAmount, ["gift_recieved"] = p.GiftsReceived, ["gift_given"] = p.GiftsGiven,
			};
		}

		JObject Games(Player player)
		{
			JArray slots = new JArray();
			foreach (Game game in m_games)
			{
				slots.Add(new JObject
				{
					["game_id"] = game.Id, ["name"] = game.Name, ["short_name"] = game.ShortName, ["description"] = game.Name,
					["game_type"] = "slot", ["bet_lines"] = game.BetLines, ["locked"] = Locked(player, game), ["disabled"] = DisabledGames.Contains(game.Id),
					["restriction"] = new JObject { ["type"] = "level", ["level"] = game.UnlockLevel },
				});
			}
			return new JObject { ["slot"] = slots };
		}

		/// <summary>
		/// The slot track pages and the lobby's banner ads (header "0"): when set, the table games popup; the
		/// game in preview (exclusive first look popup), the next game the player unlocks (coming soon
		/// popup) and the newest game the player can open (launches it; its id is the game's, by which
		/// HSLobbyAdController looks its lock up).
		/// </summary>
		JObject Containers(Player player)
		{
			JObject pages = new JObject();
			for (int i = 0; i < m_games.Count; i += IconsPerPage)
			{
				JObject icons = new JObject();
				// Every place of the page gets an element: the last page's places past the games stay empty.
				for (int j = 0; j < IconsPerPage; j++)
				{
					Game game = i + j < m_games.Count ? m_games[i + j] : null;
					icons[j.ToString()] = game == null ? new JObject { ["id"] = 0, ["type"] = "empty", ["attributes"] = new JObject() }
						: new JObject { ["id"] = game.Id, ["type"] = "game", ["attributes"] = new JObject { ["game_id"] = game.Id, ["asset"] = game.ShortName } };
				}
				pages[(i / IconsPerPage).ToString()] = new JObject { ["mobile_prefab"] = "SlotTrackPage", ["elements"] = icons };
			}
			JObject ads = new JObject();
			Game preview = m_games.FirstOrDefault(InPreview), next = m_games.FirstOrDefault(g => Locked(player, g));
			Game newest = m_games.LastOrDefault(g => !Locked(player, g) && !DisabledGames.Contains(g.Id));
			if (TableGamesAd) ads[ads.Count.ToString()] = new JObject { ["id"] = "table_games", ["type"] = "ad", ["attributes"] = new JObject { ["asset"] = "BannerAd", ["action_name"] = "ShowPopup", ["parameters"] = new JObject { ["prefab"] = "TableGamesPopup" } } };
			if (preview != null) ads[ads.Count.ToString()] = Ad("exclusive_first_look_" + preview.Id, "ShowPopup", preview, "ExclusiveFirstLookPopup");
			if (next != null) ads[ads.Count.ToString()] = Ad("coming_soon_" + next.Id, "ShowPopup", next, "ComingSoonPopup");
			if (newest != null) ads[ads.Count.ToString()] = Ad(newest.Id.ToString(), "LaunchSlot", newest, null);
			JObject header = new JObject { ["0"] = new JObject { ["elements"] = ads } };
			return AddLoyaltyTrack(new JObject { ["slot_center"] = pages, ["footer"] = new JObject(), ["header"] = header });
		}

		static JObject Ad(string id, string action, Game game, string prefab)
		{
			return new JObject { ["id"] = id, ["type"] = "ad", ["attributes"] = new JObject { ["asset"] = "BannerAd", ["action_name"] = action, ["parameters"] = new JObject { ["game_id"] = game.Id, ["prefab"] = prefab } } };
		}

		bool InPreview(Game game)
		{
			return game.Id == PreviewGame && DateTime.UtcNow < PreviewEnds;
		}

		bool Locked(Player player, Game game)
		{
			return (LoyaltyLocks(game) ? LoyaltyLocked(player, game) : player.Level < game.UnlockLevel) && !InPreview(game);
		}

		/// <summary>The game in preview with the seconds it has left; its dialog shows once a player.</summary>
		JObject GamePreview(Player player)
		{
			JObject instances = new JObject();
			Game game = m_games.FirstOrDefault(InPreview);
			if (game != null)
			{
				instances[game.Id.ToString()] = new JObject
				{
					["preview_seconds"] = (int)Math.Ceiling((PreviewEnds - DateTime.UtcNow).TotalSeconds), ["show_dialog"] = player.PreviewsSeen.Add(game.Id),
					["dialog"] = new JObject { ["client_type"] = "exclusive_first_look", ["description"] = game.Name, ["show_only_once"] = true },
				};
			}
			return new JObject { ["instances"] = instances };
		}

		/// <summary>
		/// Each game's lock, and the lock sticker (LockedSticker_1x1, showing the unlock level) on the lobby
		/// icon of each game locked by level; an open game's (by level or preview) comes off.
		/// </summary>
		JObject GameLocking(Player player)
		{
			JObject instances = new JObject(), add = new JObject(), remove = new JObject();
			foreach (Game game in m_games)
			{
				bool locked = Locked(player, game);
				instances[game.Id.ToString()] = new JObject { ["locked"] = locked, ["level"] = game.UnlockLevel };
				(locked && !LoyaltyLocks(game) ? add : remove)[game.Id.ToString()] = new JObject { ["element_id"] = game.Id.ToString(), ["type"] = "lock", ["prefab"] = "LockedSticker" };
			}
			return new JObject { ["instances"] = instances, ["stickers"] = new JObject { ["add"] = add, ["remove"] = remove } };
		}

		JObject Friends(Player player)
		{
			JArray gifts = new JArray();
			foreach (Gift gift in player.Gifts) gifts.Add(new JObject { ["giver_facebook_id"] = gift.Giver, ["amount"] = gift.Amount.ToString(), ["gift_index"] = gift.Index, ["giftback"] = player.Gifted.Contains(gift.Giver) });
			JObject asks = new JObject();
			foreach (KeyValuePair<string, DateTime> ask in player.Asks) asks[ask.Key] = new JObject { ["datetime"] = ask.Value.ToString("yyyy-MM-dd HH:mm:ss"), ["tracking"] = GiftAmount.ToString() };
			return new JObject
			{
				["gifts"] = gifts, ["asks"] = asks, ["friend_tiers"] = new JArray(s_friendTiers.Keys.ToArray()),
				["already_gifted_ids"] = new JArray(player.Gifted.ToArray()), ["already_invited_ids"] = new JArray(player.Invited.ToArray()),
				["already_asked_ids"] = new JArray(player.Asked.ToArray()), ["gifts_available_today"] = Math.Max(0, 50 - player.CollectedOn.Count(d => d == DateTime.UtcNow.Date)),
			};
		}

		/// <summary>
		/// The day's wheel: its winning wedge is drawn once a day, so the collect pays what was shown.
		/// Without wedges after a collect, as the client appends a list it fills again.
		/// </summary>
		JObject Wheel(Player player, bool wedges)
		{
			DateTime today = DateTime.UtcNow.Date;
			if (player.WheelDay != today)
			{
				player.WheelDay = today;
				player.WheelWedge = m_random.Next(s_wedges.Length);
			}
			JArray list = new JArray();
			foreach (long value in s_wedges) list.Add(new JObject { ["hex_color"] = "#FFD700", ["type"] = "credits", ["style"] = "default", ["value"] = value });
			JObject dayTiers = new JObject(), friendTiers = new JObject();
			foreach (KeyValuePair<int, long> tier in s_dayTiers) dayTiers[tier.Key.ToString()] = tier.Value;
			foreach (KeyValuePair<int, long> tier in s_friendTiers) friendTiers[tier.Key.ToString()] = tier.Value;
			JObject wheel = new JObject
			{
				["winning_wedge"] = player.WheelWedge, ["friend_tiers"] = friendTiers, ["consecutive_days"] = dayTiers,
				["current_consecutive_days"] = WheelDays(player), ["last_bonus_collect_date"] = player.LastWheelCollect,
			};
			if (wedges) wheel["wheel"] = list;
			return wheel;
		}

		/// <summary>The streak the next collect makes, or 0 when today's wheel is collected.</summary>
		int WheelDays(Player player)
		{
			if (player.LastWheelCollect == 0) return 1;
			DateTime last = DateTimeOffset.FromUnixTimeSeconds(player.LastWheelCollect).UtcDateTime.Date;
			DateTime today = DateTime.UtcNow.Date;
			return last == today ? 0 : last == today.AddDays(-1) ? player.WheelStreak + 1 : 1;
		}

		static long Tier(Dictionary<int, long> tiers, long position)
		{
			return tiers.Where(t => t.Key <= position).OrderBy(t => t.Key).Select(t => t.Value).LastOrDefault();
		}

		long SessionBonusAmount(Player player)
		{
			return 50000 + 5000L * (player.Level - 1);
		}

		/// <summary>The first name of the player's Facebook user, or "Guest" and the player's id.</summary>
		static string FirstName(Player player)
		{
			return player.Name != null ? player.Name.Split(' ')[0] : "Guest " + player.Id;
		}

		static long ExperienceForLevel(int level)
		{
			return 1000L * level;
		}

		static long LevelUpCredits(int level)
		{
			return 10000L * level;
		}

		static long[] Denominations(Player player)
		{
			return s_denominations.Take(Math.Min(s_denominations.Length, 3 + player.Level / 2)).ToArray();
		}

		/// <summary>One point a coin bet; each level takes 1000 more points and pays its level-up credits.</summary>
		static void AddExperience(Player player, long points)
		{
			player.Experience += points;
			player.TotalExperience += points;
			while (player.Experience >= ExperienceForLevel(player.Level))
			{
				player.Experience -= ExperienceForLevel(player.Level);
				player.Level++;
				player.Credits += LevelUpCredits(player.Level);
			}
		}

		#endregion

		#region Tournaments

		/// <summary>Tournaments run back to back, each TournamentSeconds long; the score is the credits won.</summary>
		long CurrentTournament()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeSeconds() / TournamentSeconds;
		}

		Entry TournamentEntry(long id, Player player)
		{
			Dictionary<int, Entry> entries;
			if (!m_tournaments.TryGetValue(id, out entries)) m_tournaments[id] = entries = new Dictionary<int, Entry>();
			Entry entry;
			if (!entries.TryGetValue(player.Id, out entry)) entries[player.Id] = entry = new Entry();
			return entry;
		}

		long FinishedTournament(Player player)
		{
			long current = CurrentTournament();
			return m_tournaments.Where(t => t.Key < current && t.Value.ContainsKey(player.Id) && !t.Value[player.Id].Collected).Select(t => t.Key).DefaultIfEmpty(-1).Min();
		}

		long Prize(long id)
		{
			Dictionary<int, Entry> entries;
			return TournamentBasePrize + (m_tournaments.TryGetValue(id, out entries) ? entries.Values.Sum(e => e.Contribution) : 0);
		}

		List<KeyValuePair<int, Entry>> Ranking(long id)
		{
			Dictionary<int, Entry> entries;
			if (!m_tournaments.TryGetValue(id, out entries)) return new List<KeyValuePair<int, Entry>>();
			return entries.OrderByDescending(e => e.Value.Score).ThenBy(e => e.Key).ToList();
		}

		long TournamentPayout(long id, Player player)
		{
			int place = Ranking(id).FindIndex(e => e.Key == player.Id);
			return place >= 0 && place < s_payTable.Length && Ranking(id)[place].Value.Score > 0 ? Prize(id) * s_payTable[place] / 100 : 0;
		}

		/// <summary>The player's finished tournament while it is not collected, otherwise the running one.</summary>
		JObject Tournament(Player player)
		{
			long finished = FinishedTournament(player);
			long id = finished >= 0 ? finished : CurrentTournament();
			List<KeyValuePair<int, Entry>> ranking = Ranking(id);
			JArray players = new JArray();
			for (int i = 0; i < ranking.Count; i++)
			{
				Player p = m_players[ranking[i].Key];
				players.Add(new JObject
				{
					["player_id"] = p.Id, ["user_id"] = p.FacebookId ?? p.Uuid, ["first_name"] = FirstName(p), ["score"] = ranking[i].Value.Score,
					["contribution"] = ranking[i].Value.Contribution, ["platform"] = p.Platform == 2 || p.Platform == 3 ? "iOS" : p.Platform == 4 ? "kindle" : "android", ["position"] = i + 1,
				});
			}
			long prize = Prize(id);
			Dictionary<int, Entry> entries;
			Entry mine = m_tournaments.TryGetValue(id, out entries) && entries.ContainsKey(player.Id) ? entries[player.Id] : new Entry();
			return new JObject
			{
				["id"] = (int)id, ["completed"] = finished >= 0, ["players"] = players, ["leaders"] = new JArray(players.Take(s_payTable.Length)),
				["seconds_remaining"] = finished >= 0 ? 0 : (int)((id + 1) * TournamentSeconds - DateTimeOffset.UtcNow.ToUnixTimeSeconds()),
				["prize_credits"] = prize, ["payout"] = finished >= 0 ? TournamentPayout(id, player) : 0, ["contribution"] = mine.Contribution,
				["player_count"] = ranking.Count, ["pay_table"] = new JArray(s_payTable.Select(p => prize * p / 100)), ["total_time"] = TournamentSeconds, ["next_starts"] = 0,
			};
		}

		#endregion

		string StoreUrl(Call call)
		{
			return m_url + "store/" + (Number(call.Get("platform")) >= 2 && Number(call.Get("platform")) <= 3 ? "ios" : "android");
		}

		static long Number(string value)
		{
			long number;
			return long.TryParse(value, out number) ? number : 0;
		}

		static string Md5(string value)
		{
			return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(value))).ToLowerInvariant();
		}
	}
}

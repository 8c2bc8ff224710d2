// Stands in for the game server's lobby popups: whether the daily bonus wheel is offered (the login's
// "daily_bonus_wheel" record; the collect itself is WheelCollect), the welcome bonus a new player gets
// on its first login ("new_player_welcome") and the bonus for a player's first Facebook login
// ("mobile_fb_incentive"), both paid when the login is answered, and the message of the day
// ("message_of_the_day": its image path, which the client fetches from its bundle domain and is served a
// blank image for); when the
// operator asks for reviews, the "rate_the_app" record lists the feedback choices the client offers;
// the promotions the operator runs (records "michael_jackson_*_promo") show their dialog once a player;
// a spin that reaches a game's unlock level flags that game's "game_locking" instance to show the unlock popup.
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace StandIns
{
	public partial class Players
	{
		/// <summary>A blank 1x1 PNG, the placeholder for the message of the day's art.</summary>
		static readonly byte[] s_blankImage = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII=");

		readonly HashSet<int> m_facebookIncentivePaid = new HashSet<int>();
		readonly HashSet<string> m_promotionsShown = new HashSet<string>();

		/// <summary>Operator setting: the promotion records the logins carry (e.g. "michael_jackson_qh_promo").</summary>
		public readonly HashSet<string> Promotions = new HashSet<string>();

		/// <summary>Operator setting: the login offers the day's bonus wheel (off unless turned on).</summary>
		public bool OfferBonusWheel { get; set; }

		/// <summary>Operator settings: credits a new player is welcomed with and a player's first Facebook login earns (none unless set).</summary>
		public long WelcomeBonus { get; set; }
		public long FacebookIncentive { get; set; }

		/// <summary>Operator settings: the message of the day's image path and legal text (none unless set).</summary>
		public string MessageOfTheDay { get; set; }
		public string MessageOfTheDayLegal { get; set; }

		/// <summary>Operator setting: the clients ask their players for a review after a big win (off unless turned on).</summary>
		public bool AskForReview { get; set; }

		/// <summary>Pays the login's rewards and adds their records, the new credits and the message of the day to the login reply.</summary>
		void AddLoginPopups(Player player, bool facebook, JObject reply)
		{
			JObject features = (JObject)reply["features"];
			if (AskForReview && features["rate_the_app"] != null) features["rate_the_app"]["feedback_choices"] = new JObject { ["slow"] = "The game is too slow", ["wins"] = "I don't win enough", ["games"] = "I want more games" };
			foreach (string promotion in Promotions) features[promotion] = new JObject { ["show_dialog"] = m_promotionsShown.Add(player.Id + "/" + promotion) };
			if (!string.IsNullOrEmpty(MessageOfTheDay)) features["message_of_the_day"] = new JObject { ["message"] = MessageOfTheDay, ["legal_text"] = MessageOfTheDayLegal };
			if (player.Sessions == 1 && WelcomeBonus > 0)
			{
				player.Credits += WelcomeBonus;
				features["new_player_welcome"] = new JObject { ["bankroll"] = WelcomeBonus };
			}
			if (facebook && FacebookIncentive > 0 && m_facebookIncentivePaid.Add(player.Id))
			{
				player.Credits += FacebookIncentive;
				features["mobile_fb_incentive"] = new JObject { ["credits_awarded"] = FacebookIncentive };
			}
			reply["player"]["credits"] = player.Credits;
		}

		/// <summary>Flags the games a level-up opened (unlock level above the old level, reached now) to show their unlock popup.</summary>
		void AddUnlockPopups(Player player, int oldLevel, JObject features)
		{
			JObject instances = (JObject)features["game_locking"]["instances"];
			foreach (Game game in m_games)
				if (game.UnlockLevel > oldLevel && game.UnlockLevel <= player.Level && !DisabledGames.Contains(game.Id)) instances[game.Id.ToString()]["unlock_popup"] = new JObject { ["show_popup"] = true };
		}

		/// <summary>
		/// The image of a GET for the message of the day's image: the client puts the path after its bundle
		/// domain (a URL without ".com" keeps its whole path), so the path is matched by its end.
		/// </summary>
		public bool TryGetImage(string path, out byte[] image)
		{
			string message = MessageOfTheDay;
			image = !string.IsNullOrEmpty(message) && path.EndsWith(message, StringComparison.Ordinal) ? s_blankImage : null;
			return image != null;
		}
	}
}

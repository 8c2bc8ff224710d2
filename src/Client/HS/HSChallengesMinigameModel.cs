/*
 * Models the challenges minigame sent by the server: a board of string-keyed checkpoints, each
 * with an objective and a reward, plus the player's progress and an overall reward. Only members
 * marked JsonProperty are serialized. Several setters also fill companion fields:
 * seconds_remaining stamps DateTime.Now into timeStamp, show_challenges_intro sets
 * ShowChallengesTutorial, display_lobby_popup sets m_openMainDialogBeforePayout, and a reward type
 * sets updated. The main model keeps a saved copy of the checkpoints, and ModelUpdated merges it
 * back into the board whenever OnUpdated fires. The copy constructors rebuild the nested objects
 * but share some inner objects and lists with the source.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System;
using System.Globalization;
using UnityEngine.Events;

namespace RENNOTIA.Client.HS
{
    [JsonObject("challenges", MemberSerialization = MemberSerialization.OptIn)]
    public class HSChallengesMinigameModel : SGRecordKeyObject
    {
        /// <summary>
        /// Creates empty board, player and reward objects so they are non-null before any JSON
        /// arrives. It then subscribes ModelUpdated to OnUpdated, and the finalizer removes that
        /// subscription.
        /// </summary>
        public HSChallengesMinigameModel()
        {
            Boards = new HSChallengesBoardModel();
            PlayerData = new HSChallengesPlayerDataModel();
            Reward = new HSChallengesRewardModel();

            OnUpdated.AddListener(ModelUpdated);
        }

        /// <summary>
        /// Copies the scalar values and builds new nested objects. The copy does not subscribe
        /// ModelUpdated to OnUpdated.
        /// </summary>
        public HSChallengesMinigameModel(HSChallengesMinigameModel cpy)
        {
            Name = cpy.Name;
            DisplayName = cpy.DisplayName;
            timeStamp = cpy.timeStamp;
            // Assigning the backing field instead of SecondsRemaining keeps the source's timeStamp
            // rather than stamping the current time.
            m_secondsRemaining = cpy.m_secondsRemaining;
            MaxCompletions = cpy.MaxCompletions;
            TotalBoards = cpy.TotalBoards;
            Boards = new HSChallengesBoardModel(cpy.Boards);
            PlayerData = new HSChallengesPlayerDataModel(cpy.PlayerData);
            // This goes through the property setter, so ShowChallengesTutorial in the copy gets
            // the same value.
            ShowChallengesIntro = cpy.ShowChallengesIntro;
            Reward = new HSChallengesRewardModel(cpy.Reward);
            // Takes a snapshot of the copied board's checkpoints in a separate dictionary that
            // shares the checkpoint objects. Because it is a different instance, it passes the
            // reference check in ModelUpdated.
            SavedCheckpointsModel = new Dictionary<string, HSChallengesCheckpointInfoModel>(Boards.Checkpoints);
        }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("display_name")]
        public string DisplayName { get; set; }
        
        [JsonProperty("seconds_remaining")]
        public int SecondsRemaining
       	{
       		get { return m_secondsRemaining; }
       		// Every assignment, including one made during deserialization, records the local time
       		// in timeStamp. That lets elapsed time be measured from the moment the countdown value
       		// arrived.
       		set { m_secondsRemaining = value; timeStamp = DateTime.Now; }
        }

        [JsonProperty("max_completions")]
        public int MaxCompletions { get; set; }

        [JsonProperty("total_boards")]
        public int TotalBoards { get; set; }

        [JsonProperty("board")]
        public HSChallengesBoardModel Boards { get; set; }

        [JsonProperty("player_status")]
        public HSChallengesPlayerDataModel PlayerData { get; set; }

        [JsonProperty("show_challenges_intro")]
        public bool ShowChallengesIntro
        {
        	get { return m_showChallengesIntro; }
        	// The chained assignment sets ShowChallengesTutorial to the same value as the intro
        	// flag. A later assignment to ShowChallengesTutorial can still give it a different
        	// value.
        	set { m_showChallengesIntro = ShowChallengesTutorial = value; }
        }

        [JsonProperty("show_challenges_tutorial")]
        public bool ShowChallengesTutorial { get; set; }
        
        [JsonProperty("display_lobby_popup")]
        public bool DisplayLobbyPopup
        {
        	get { return m_displayLobbyPopup; }
        	// The chained assignment sets m_openMainDialogBeforePayout to the same value as the
        	// popup flag.
        	set { m_displayLobbyPopup = m_openMainDialogBeforePayout = value; }
		}

        [JsonProperty("show_reminder_dialog")]
        public bool ShowReminderDialog { get; set; }

        [JsonProperty("reward")]
        public HSChallengesRewardModel Reward { get; set; }

        /// <summary>
        /// Holds checkpoints remembered across updates, which ModelUpdated refreshes and restores
        /// from. It starts empty, and in this class only the copy constructor fills it.
        /// </summary>
        private Dictionary<string, HSChallengesCheckpointInfoModel> SavedCheckpointsModel = new Dictionary<string, HSChallengesCheckpointInfoModel>();
        /// <summary>
        /// Stores the local time at which SecondsRemaining was last set. It has no JsonProperty, so
        /// it is not serialized.
        /// </summary>
        public DateTime timeStamp;
        private int m_secondsRemaining;
        /// <summary>
        /// These public fields have no JsonProperty, so none of them is serialized.
        /// </summary>
        public bool m_showChallengesIntro;
        public bool m_showPayoutPopup;
        public bool m_showGrandPayoutPopup;
        public bool m_displayLobbyPopup;
        public bool m_openMainDialogBeforePayout;

        ~HSChallengesMinigameModel()
        {
            OnUpdated.RemoveListener(ModelUpdated);
        }

        // Events
        protected void ModelUpdated()
        {
        	// Runs when OnUpdated fires. It skips the merge when the board has no checkpoints or
        	// when the saved dictionary is the very same instance, which is a reference
        	// comparison. Otherwise each saved key found on the board takes the board's current
        	// object, and each saved key missing from the board is added back. Example: with saved
        	// {a, b} and board {a}, saved a becomes the board's a and b is restored to the board.
        	// Keys that exist only on the board are not added to the saved dictionary.
        	if (Boards.Checkpoints != null && SavedCheckpointsModel != Boards.Checkpoints)
        	{
        		HSChallengesCheckpointInfoModel model = null;
        		// Iterates over a copy of the pairs because the loop body writes into
        		// SavedCheckpointsModel.
        		foreach (KeyValuePair<string, HSChallengesCheckpointInfoModel> item in new List<KeyValuePair<string, HSChallengesCheckpointInfoModel>>(SavedCheckpointsModel))
        		{
        			if (Boards.Checkpoints.TryGetValue(item.Key, out model))
        			{
        				SavedCheckpointsModel[item.Key] = model;
        			}
        			else
        			{
        				// This add cannot hit a duplicate key, because TryGetValue has just found
        				// no such key.
        				Boards.Checkpoints.Add(item.Key, SavedCheckpointsModel[item.Key]);
        			}
        		}
        	}
        }
        
        // Objective Type
        public ChallengObjectiveTypes GetTypeEnum(string EnumName)
        {
            // Maps a server objective name to the enum. Unknown or null names keep the default
            // Spin; for example, "redeem_collectibles" gives Redemption.
            var result = ChallengObjectiveTypes.Spin;
            switch (EnumName)
            {
                case "spin":result = ChallengObjectiveTypes.Spin;break;
                case "winning_spin": result = ChallengObjectiveTypes.WinningSpin;break;
                case "bonus_round_spin": result = ChallengObjectiveTypes.BonusRoundSpin; break;
                case "collect_bonus": result = ChallengObjectiveTypes.CollectBonus; break;
                case "tournament": result = ChallengObjectiveTypes.Tournament;break;
				case "bet": result = ChallengObjectiveTypes.Bet; break;
				case "contribution_amount": result = ChallengObjectiveTypes.ContributionAmount;break;
				case "win_amount": result = ChallengObjectiveTypes.WinAmount; break;
				case "win_percentage": result = ChallengObjectiveTypes.WinPercentage; break;
				case "win_contribution": result = ChallengObjectiveTypes.WinContribution; break;
                case "redeem_collectibles": result = ChallengObjectiveTypes.Redemption; break;
            }
            return result;
        }

        // Reward Type
        public ChallengRewardTypes GetRewardTypeEnum(string EnumName)
        {
            // Unknown or null names fall back to Coins. "board_percent_wagered" maps to
            // StagePercentWagered, and the "_and_purchases" variant maps to
            // BoardPercentWageredPlusPurchases.
            var result = ChallengRewardTypes.Coins;
            switch (EnumName)
            {
             	    case "coins": result = ChallengRewardTypes.Coins;break;
             	    case "experience": result = ChallengRewardTypes.Experience;break;
             	    case "checkpoint_percent_wagered": result = ChallengRewardTypes.CheckpointPercentWagered;break;
             	 case "board_percent_wagered": result = ChallengRewardTypes.StagePercentWagered;break;
             	 case "board_percent_wagered_and_purchases": result = ChallengRewardTypes.BoardPercentWageredPlusPurchases;break;
           	 case "collectible": result = ChallengRewardTypes.Collectible; break;
            }
            return result;
        }
    }

    /// <summary>
    /// Has the same members and behaviour as the base model under the container id
    /// "date_challenges". The base constructor creates the nested objects and subscribes
    /// ModelUpdated.
    /// </summary>
    [JsonObject("date_challenges", MemberSerialization = MemberSerialization.OptIn)]
    public class HSDateChallengesMinigameModel : HSChallengesMinigameModel
    {
        public HSDateChallengesMinigameModel() : base()
        {
        }
    }

    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSChallengesBoardModel : SGRecord
    {
        public HSChallengesBoardModel()
        {
            // Starts empty, but deserialization can replace the dictionary, including with null
            // when the JSON value is null; ModelUpdated checks for null.
            Checkpoints = new Dictionary<string, HSChallengesCheckpointInfoModel>();
        }

        public HSChallengesBoardModel(HSChallengesBoardModel cpy)
        {
            // Builds a new dictionary with the same keys and the same checkpoint objects; the
            // checkpoint objects themselves are not cloned.
            Checkpoints = new Dictionary<string, HSChallengesCheckpointInfoModel>(cpy.Checkpoints);
        }

        [JsonProperty("checkpoints")]
        public Dictionary<string, HSChallengesCheckpointInfoModel> Checkpoints { get; set; }

        [JsonProperty("purchase_collectibles")]
        public int PurchaseCollectibles { get; set; }
    }

    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSChallengesCheckpointInfoModel : SGRecord
    {
        public HSChallengesCheckpointInfoModel()
        {
            Reward = new HSChallengesCheckpointRewardModel();
        }

        public HSChallengesCheckpointInfoModel(HSChallengesCheckpointInfoModel cpy)
        {
            Location = cpy.Location;
            // The objective object is shared with the source, while the reward is cloned.
            Objective = cpy.Objective;
            Reward = new HSChallengesCheckpointRewardModel(cpy.Reward);
        }

        [JsonProperty("location")]
        public string Location { get; set; }

        [JsonProperty("objective")]
        public HSChallengesObjectiveModel Objective { get; set; }

        [JsonProperty("reward")]
        public HSChallengesCheckpointRewardModel Reward { get; set; }
    }

    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSChallengesObjectiveModel : SGRecord
    {
        public HSChallengesObjectiveModel()
        { }

        public HSChallengesObjectiveModel(HSChallengesObjectiveModel cpy)
        {
            Type = cpy.Type;
            ShowOnBoard = cpy.ShowOnBoard;
            Complete = cpy.Complete;
            Position = cpy.Position;
            BetAmount = cpy.BetAmount;
            ContributionAmount = cpy.ContributionAmount;
            WinAmount = cpy.WinAmount;
            Percentage = cpy.Percentage;
        }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("show_on_board")]
        public bool ShowOnBoard { get; set; }

        [JsonProperty("complete")]
        public int Complete { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        private string m_endDate;
        [JsonProperty("end_date")]
        public string EndDate
        {
            get { return m_endDate; }
            set 
            { 
				m_endDate = value; 
				// Parsing uses the invariant culture. A null or unparseable end_date leaves
				// EndDateTime at DateTime.MinValue.
				DateTime.TryParse(m_endDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out EndDateTime);
			}
        }

        [JsonProperty("position")]
        public int Position { get; set; }

        [JsonProperty("bet_amount")]
        public long BetAmount { get; set; }

        [JsonProperty("contribution_amount")]
        public long ContributionAmount { get; set; }

        [JsonProperty("win_amount")]
        public long WinAmount { get; set; }

        [JsonProperty("percentage")]
        public int Percentage { get; set; }

        /// <summary>
        /// Derived from EndDate by its setter. It has no JsonProperty, so it is never serialized
        /// itself.
        /// </summary>
        public DateTime EndDateTime;

        public DateTime timeStamp;
        private int m_secondsRemaining;
        [JsonProperty("seconds_remaining")]
        public int SecondsRemaining
		{
			get { return m_secondsRemaining; }
			// Follows the same pattern as the minigame countdown: each assignment stamps the local
			// time into timeStamp.
			set { m_secondsRemaining = value; timeStamp = DateTime.Now; }
		}
    }
    
    
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSChallengesCheckpointRewardModel : SGRecord
    {
        public HSChallengesCheckpointRewardModel()
        { }

        public HSChallengesCheckpointRewardModel(HSChallengesCheckpointRewardModel cpy)
        {
            Type = cpy.Type;
            Message = cpy.Message;
            Amount = cpy.Amount;
            Percentage = cpy.Percentage;
            Multiplier = cpy.Multiplier;
            ShowOnBoard = cpy.ShowOnBoard;
            HideAtCheckpoint = cpy.HideAtCheckpoint;
            CheckpointMinimum = cpy.CheckpointMinimum;
            CheckpointMaximum = cpy.CheckpointMaximum;
            BoardMinimum = cpy.BoardMinimum;
            BoardMaximum = cpy.BoardMaximum;
        }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("amount")]
        public long Amount { get; set; }

        [JsonProperty("percentage")]
        public int Percentage { get; set; }

        [JsonProperty("multiplier")]
        public float Multiplier { get; set; }

        [JsonProperty("show_on_board")]
        public bool ShowOnBoard { get; set; }

        [JsonProperty("hide_at_checkpoint")]
        public bool HideAtCheckpoint { get; set; }

        [JsonProperty("checkpoint_minimum")]
        public long CheckpointMinimum { get; set; }

        [JsonProperty("checkpoint_maximum")]
        public long CheckpointMaximum { get; set; }

        [JsonProperty("board_minimum")]
        public long BoardMinimum { get; set; }

        [JsonProperty("board_maximum")]
        public long BoardMaximum { get; set; }

        [JsonProperty("daily_collectible_amount")]
        public int DailyCollectibleAmount { get; set; }

        /// <summary>
        /// Defaults to true, so a response without collectable_collectible leaves it true.
        /// </summary>
        private bool m_collectableCollectible = true;
        [JsonProperty("collectable_collectible")]
        public bool CollectableCollectible
        {
            get { return m_collectableCollectible; }
            set { m_collectableCollectible = value; }
        }
    }
    
    
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSChallengesRewardModel : SGRecord
    {
        public HSChallengesRewardModel()
        {
            Values = new HSChallengesRewardDataModel();
        }

        public HSChallengesRewardModel(HSChallengesRewardModel cpy)
        {
            // Assigning through Type also sets the copy's updated flag from the type.
            Type = cpy.Type;
            Values = new HSChallengesRewardDataModel(cpy.Values);
            Message = cpy.Message; 
        }

        private string m_type;
        [JsonProperty("type")]
        public string Type
        {
            get { return m_type; }
            set
            {
                m_type = value;
                // updated becomes true for any non-null type and false for null, including a JSON
                // null.
                updated = m_type != null ? true : false;
            }
        }

        [JsonProperty("values")]
        public HSChallengesRewardDataModel Values { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        /// <summary>
        /// Not serialized; within this class only the Type setter assigns it.
        /// </summary>
        public bool updated;
    }
    
    
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
	public class HSChallengesRewardDataModel : SGRecord
	{
		public HSChallengesRewardDataModel()
		{ }

		public HSChallengesRewardDataModel(HSChallengesRewardDataModel cpy)
		{
			CreditsAwarded = cpy.CreditsAwarded;
			Multiplier = cpy.Multiplier;
			// Copies the stamp and the backing field directly, so the source's receive time is
			// kept rather than reset to now.
			timeStamp = cpy.timeStamp;
			m_secondsRemaining = cpy.m_secondsRemaining;
		}

		[JsonProperty("credits_awarded")]
		public long CreditsAwarded { get; set; }

        [JsonProperty("collectibles_awarded")]
        public int CollectiblesAwarded { get; set; }

		[JsonProperty("multiplier")]
		public int Multiplier { get; set; }

		public DateTime timeStamp;
		private long m_secondsRemaining;
		[JsonProperty("seconds_remaining")]
		public long SecondsRemaining
		{
			get { return m_secondsRemaining; }
			// Each assignment stamps the local time, the same way as the other countdowns in this
			// file.
			set { m_secondsRemaining = value; timeStamp = DateTime.Now; }
		}
	}
    
    
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSChallengesPlayerDataModel : SGRecord
    {
        public HSChallengesPlayerDataModel()
        { }

        public HSChallengesPlayerDataModel(HSChallengesPlayerDataModel cpy)
        {
            Board = cpy.Board;
            Progress = cpy.Progress;
            CheckpointContribution = cpy.CheckpointContribution;
            CheckpointWinContribution = cpy.CheckpointWinContribution;
            BoardContribution = cpy.BoardContribution;
            Completions = cpy.Completions;
            // The copy receives the same list instance as the source, not a new list.
            AwardedCheckpoints = cpy.AwardedCheckpoints;
            BoardPurchases = cpy.BoardPurchases;
            CollectibleCount = cpy.CollectibleCount;
            CompletedChallengeCount = cpy.CompletedChallengeCount;
        }

        [JsonProperty("board")]
        public int Board { get; set; }

        [JsonProperty("checkpoint")]
        public int Checkpoint { get; set; }

        [JsonProperty("progress")]
        public int Progress { get; set; }
        
        [JsonProperty("checkpoint_contribution")]
        public long CheckpointContribution { get; set; }

        [JsonProperty("checkpoint_win_contribution")]
        public long CheckpointWinContribution { get; set; }

        [JsonProperty("board_contribution")]
        public long BoardContribution { get; set; }

        [JsonProperty("completions")]
        public int Completions { get; set; }
        
        [JsonProperty("awarded_checkpoints")]
        public List<int> AwardedCheckpoints { get; set; }

        [JsonProperty("board_purchases")]
        public int BoardPurchases { get; set; }

        [JsonProperty("collectible_count")]
        public int CollectibleCount { get; set; }
        
        [JsonProperty("completed_challenge_count")]
		public int CompletedChallengeCount { get; set; }
    }
}

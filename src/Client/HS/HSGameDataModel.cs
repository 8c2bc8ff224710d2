/*
 * Reads the game list from JSON as an array of slots. Each slot holds its names, descriptions, bet
 * lines, type and brand, two SGBoolPropertyChangedEvent values for its locked and disabled state,
 * and a restriction made of a type string and a level. Clone builds a new slot with the same
 * values.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.HS
{
	[JsonObject(MemberSerialization = MemberSerialization.OptIn)]
	public class HSGameDataModel : SGRecord
	{
		public HSGameDataModel()
		{}
		
		[JsonProperty("slot")]
		public HSSlotData[] Slots { get; set; }
	}
	
	[JsonObject(MemberSerialization = MemberSerialization.OptIn)]
	public class HSSlotData : SGRecord
	{
		/// <summary>
		/// Creates both state objects so that IsSlotLocked and IsSlotDisabled are not null when a
		/// slot is built in code or the JSON omits them.
		/// </summary>
		public HSSlotData()
		{
			IsSlotLocked = new SGBoolPropertyChangedEvent();
			IsSlotDisabled = new SGBoolPropertyChangedEvent();
		}

		[JsonProperty("name")]
		public string Name { get; private set; }

		[JsonProperty("game_id")]
		public int Id { get; private set; }

		[JsonProperty("short_name")]
		public string ShortName { get; private set; }

		[JsonProperty("description")]
		public string Description { get; private set; }

		[JsonProperty("unlock_description")]
		public string PreviewDescription { get; private set; }

		[JsonProperty("bet_lines")]
		public int BetLines { get; private set; }

		[JsonProperty("game_type")]
		public string GameType { get; private set; }
		
		[JsonProperty("game_brand")]
		public string GameBrand { get; private set; }

		[JsonProperty("locked")]
		public SGBoolPropertyChangedEvent IsSlotLocked { get; set; }
		
		[JsonProperty("disabled")]
		public SGBoolPropertyChangedEvent IsSlotDisabled { get; set; }

		[JsonProperty("restriction")]
		public HSGameRestrictionModel Restrictions { get; private set; }

		/// <summary>
		/// Builds the copy with an object initializer after the constructor runs. The initializer
		/// overwrites the constructor's fresh IsSlotLocked and IsSlotDisabled objects with this
		/// slot's values. Restrictions is a class, so the copy points at the same restriction
		/// object. Any property added to HSSlotData must also be listed here, or the copy will
		/// leave it at its default.
		/// </summary>
		public HSSlotData Clone()
		{
			return new HSSlotData(){ Name = Name,
										Id = Id,
										ShortName = ShortName,
										Description = Description,
										PreviewDescription = PreviewDescription,
										BetLines = BetLines,
										GameType = GameType,
										GameBrand = GameBrand,
										IsSlotLocked= IsSlotLocked,
										IsSlotDisabled = IsSlotDisabled,
										Restrictions = Restrictions
			};
		}
	}


	[JsonObject(MemberSerialization = MemberSerialization.OptIn)]
	public class HSGameRestrictionModel : SGRecord
	{
		public HSGameRestrictionModel()
		{}

		[JsonProperty("type")]
		public string Type {get; private set;}
		[JsonProperty("level")]
		public int Level {get; private set;}
	}
	
}

using System;

using Elsavel.Client.Agent.AgentWebService;

namespace Elsavel.Client.Agent.CustomerJourney
{
	/// <summary>
	/// One row of the customer's recent interactions grid.
	/// </summary>
	public class InteractionHistoryItem
	{
		/// <summary>
		/// Local time of the interaction.
		/// </summary>
		public DateTime InteractionDate { get; set; }

		public string InteractionId { get; set; }

		public WorkItemType InteractionType { get; set; }

		public string InteractionTypeDesc { get; set; }

		public int QueueId { get; set; }

		public string QueueName { get; set; }

		/// <summary>
		/// Bound to the classification link column, which shows its own text.
		/// </summary>
		public string ClassificationText
		{
			// The same text on every row, taken from the resources on each read.
			get { return Globals.ResourceManager.GetString( "ClassificationText" ); }
		}
	}
}

using Elsavel.Client.Agent.AgentWebService;

namespace Elsavel.Client.Agent.CustomerJourney
{
	/// <summary>
	/// The work item being handled, as the customer journey window registers it against a customer.
	/// </summary>
	public class BasicInteractionInfo
	{
		public string WorkItemId { get; set; }

		public WorkItemType WorkItemType { get; set; }

		/// <summary>
		/// The queue the work item came through, shown by QueueName.
		/// </summary>
		public int QueueId { get; set; }

		public string QueueName { get; set; }
	}
}

using System.Windows.Forms;

using Elsavel.Client.Common.UserControls.IM;

namespace Elsavel.Client.Agent.CustomerJourney
{
	/// <summary>
	/// Prepares the customer journey window for the interaction in progress and sets the toolbar
	/// button that opens it.
	/// </summary>
	internal static class CustomerJourneyHelpers
	{
		public enum CustomerJourneyButtonStyle
		{
			/// <summary>
			/// No customer journey for the interaction.
			/// </summary>
			Hidden,
			/// <summary>
			/// No customer profile matched the interaction; the agent may search or create one.
			/// </summary>
			Normal,
			/// <summary>
			/// At least one customer profile matched the interaction.
			/// </summary>
			Highlighted
		}

		/// <summary>
		/// The window starts with registration enabled, so closing it unregistered asks first.
		/// </summary>
		public static CustomerJourneyForm CreateCustomerJourneyDialog( BasicInteractionInfo interactionInfo )
		{
			var dlg = new CustomerJourneyForm();
			dlg.CurrentInteractionInfo = interactionInfo;
			dlg.CustomerInteractionRegistrationEnabled = true;
			return dlg;
		}

		/// <summary>
		/// Looks the customer up with the given criteria, normalising the phone number as the
		/// window's own search does, and gives the button style that matches the result.
		/// </summary>
		public static void ConfigureCustomerJourney( CustomerJourneyForm dlg, SearchCriteriaInfo sc, out CustomerJourneyButtonStyle buttonStyle )
		{
			// Changes the caller's criteria object. An 11 digit number that starts with 1 loses
			// that digit, e.g. 18005550100 becomes 8005550100.
			sc.PhoneNumber = Globals.GetDigits( ( sc.PhoneNumber ?? string.Empty ).Trim() );
			if( sc.PhoneNumber.Length == 11 && sc.PhoneNumber[ 0 ] == '1' ) {
				sc.PhoneNumber = sc.PhoneNumber.Substring( 1 );
			}

			// Without criteria (an anonymous caller) there is nothing to look up; the agent
			// searches by hand.
			if( sc.IsEmpty() ) {
				buttonStyle = CustomerJourneyButtonStyle.Normal;
				return;
			}

			dlg.FindCustomers( sc );
			// Null or empty results leave the button in the normal style.
			buttonStyle = ( dlg.SearchResults != null && dlg.SearchResults.Count > 0 ) ? CustomerJourneyButtonStyle.Highlighted : CustomerJourneyButtonStyle.Normal;
		}

		public static void ConfigureCustomerJourneyUIButton( ToolStripButton button, CustomerJourneyButtonStyle buttonStyle )
		{
			// Hiding leaves the colour as it was. Showing the button again sets it afresh.
			if( buttonStyle == CustomerJourneyButtonStyle.Hidden ) {
				button.Visible = false;
				return;
			}

			if( buttonStyle == CustomerJourneyButtonStyle.Highlighted ) {
				button.ForeColor = IMColors.Cerulean;
			} else {
				// Falls back to the inherited colour after an earlier highlight.
				button.ResetForeColor();
			}

			button.Visible = true;
		}
	}
}

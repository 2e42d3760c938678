/*
 * Drives a customer lookup dialog in which four full-size panels are stacked and the active step
 * is chosen with BringToFront: search criteria, no matches, match list and customer profile.
 * Search text goes through findCustomers to the agent web service, fills SearchResults and selects
 * the first match; the profile panel then edits, creates or merges customers and registers the
 * current work item against the selected customer. Recent interactions and their classifications
 * are fetched on demand and cached per form instance, so repeated views reuse earlier results.
 * Closing the form warns about unsaved profile edits and about an interaction that was never
 * registered.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Elsavel.Client.Agent.AgentWebService;
using Elsavel.Client.Agent.CustomerJourney;
using Elsavel.Client.Agent.Emailing;
using Elsavel.Client.Common.Renderer.Office2007;
using Elsavel.Common;

using ImColors = Elsavel.Client.Common.UserControls.IM.IMColors;
using ErrorCode = Elsavel.Common.ErrorCode;

namespace Elsavel.Client.Agent
{
	internal partial class CustomerJourneyForm : LocalizableForm
	{
		/// <summary>
		/// Interaction history cache keyed first by customer id and then by the day count from
		/// udDays; a query is sent to the service only the first time a pair is seen.
		/// </summary>
		private readonly Dictionary<Guid, Dictionary<int, List<InteractionHistoryItem>>> _cachedInteractions;
		/// <summary>
		/// Classification cache keyed by interaction id; it holds EmptyDisposition.Value for
		/// interactions that have no usable disposition, so those are not fetched again.
		/// </summary>
		private readonly Dictionary<string, ItemDispositionInformationEx> _cachedClassifications;
		private Office2007Renderer _toolStripRenderer;
		/// <summary>
		/// Criteria of the last query sent to the service; searchCustomers compares new criteria
		/// against it to decide whether a new query is needed, and null forces one.
		/// </summary>
		private SearchCriteriaInfo _lastSearchCriteria;
		/// <summary>
		/// Customer shown on the profile panel; null means the panel describes a new customer that
		/// has not been saved yet.
		/// </summary>
		private CustomerInfo _selectedCustomer;
		/// <summary>
		/// List currently bound to grdInteractions; grdInteractions_CellContentClick indexes it by
		/// grid row, so it must stay the same list as the binding source data.
		/// </summary>
		private List<InteractionHistoryItem> _customerInteractions;
		/// <summary>
		/// Lets OnShown choose the starting panel only on the first show.
		/// </summary>
		private bool _shownOnce;

		public CustomerJourneyForm()
		{
			InitializeComponent();

			// Header background applied to row and column headers of both grids after the designer
			// has built them.
			Color backgroundColor = Color.FromArgb( 227, 239, 255 );
			_toolStripRenderer = new Office2007Renderer( new Office2007BorderlessColorTable() );
			tsCustTabs.Renderer = _toolStripRenderer;
			grdCustProfiles.RowHeadersDefaultCellStyle.BackColor = backgroundColor;
			grdCustProfiles.ColumnHeadersDefaultCellStyle.BackColor = backgroundColor;
			grdInteractions.RowHeadersDefaultCellStyle.BackColor = backgroundColor;
			grdInteractions.ColumnHeadersDefaultCellStyle.BackColor = backgroundColor;
			
			_cachedInteractions = new Dictionary< Guid, Dictionary< int, List< InteractionHistoryItem > > >();
			_cachedClassifications = new Dictionary< string, ItemDispositionInformationEx >();
			_lastSearchCriteria = null;
			// Clears the profile fields and prefills them from the (still empty) search boxes;
			// this also brings the profile panel to front, which OnShown later overrides.
			setSelectedCustomer(null);
			
			AdjustToolstripBlueButtonsOnGreyStyle( tsCustTabs, StyleFlags.None );
			AdjustGridStyle( grdCustProfiles );
			AdjustGridStyle( grdInteractions );
			classificationDataGridViewColumn.LinkColor = ImColors.Cerulean;
			btnCustGeneral.Font = new Font( btnCustGeneral.Font, FontStyle.Bold );

			// Reset here so that the first OnShown call picks the starting panel.
			_shownOnce = false;
		}

		/// <summary>
		/// Work item being handled by the agent; RegisterCurrentInteraction reads it and needs it
		/// set beforehand.
		/// </summary>
		public BasicInteractionInfo CurrentInteractionInfo { get; set; }

		/// <summary>
		/// Set only after the service accepts a registration.
		/// </summary>
		public InteractionInfo RegisteredInteractionInfo { get; private set; }

		/// <summary>
		/// Raised after every registration attempt, successful or not; the handler can check
		/// RegisteredInteractionInfo to tell which.
		/// </summary>
		public event EventHandler InteractionRegistered;

		/// <summary>
		/// Returns search criteria for customers (entered by the user)
		/// </summary>
		public SearchCriteriaInfo SearchCriteria { get; set; }

		/// <summary>
		/// Gets/sets search results (customer matches)
		/// </summary>
		public List< CustomerInfo > SearchResults { get; protected set; }

		/// <summary>
		/// Uses the enabled state of the register button as the single flag for whether the current
		/// interaction still needs registering; it is turned off after a successful registration.
		/// </summary>
		public bool CustomerInteractionRegistrationEnabled
		{
			get
			{
				return btnRegisterInteraction.Enabled;
			}
			set
			{
				btnRegisterInteraction.Enabled = value;
			}
		}

		/// <summary>
		/// Entry point for callers that already have criteria: it shows them in the search boxes
		/// and queries the service at once, before or after the form is shown.
		/// </summary>
		public void FindCustomers( SearchCriteriaInfo sc )
		{
			displaySearchCriteria( sc );
			findCustomers( sc );
		}

		/// <summary>
		/// Sends the current work item to the service as a new interaction for _selectedCustomer.
		/// Both _selectedCustomer and CurrentInteractionInfo must be non-null when registration is
		/// enabled, because their members are read directly.
		/// </summary>
		public ErrorCode RegisterCurrentInteraction()
		{
			// Returns early without calling the service once the interaction has been registered
			// or registration was disabled by the caller.
			if( !CustomerInteractionRegistrationEnabled ) {
				return ErrorCode.CannotRegisterInteraction;
			}

			//Register the information in GMS
			InteractionInfo interactionInfo = new InteractionInfo()
			{ 
				CreationDateUtc = DateTime.UtcNow,
				CustomerId = _selectedCustomer.Id,
				Id = Guid.NewGuid(),
				WorkItemId = CurrentInteractionInfo.WorkItemId,
				WorkItemTypeId = CurrentInteractionInfo.WorkItemType,
				QueueId = CurrentInteractionInfo.QueueId,
				QueueName = CurrentInteractionInfo.QueueName
			};

			// The created record keeps its UTC creation time and a fresh id, plus the queue data
			// copied from CurrentInteractionInfo.
			ErrorCode ec = Globals.AgentWebServiceStub.RegisterCustomerInteraction( interactionInfo );

			// Only success disables the button and records the interaction, so a failed attempt
			// can be retried and still triggers the closing prompt.
			if( ec == ErrorCode.Success ) {
				CustomerInteractionRegistrationEnabled = false;
				RegisteredInteractionInfo = interactionInfo;
			}

			// Copying the delegate to a local before the null check keeps a handler removed in
			// between from causing a null call.
			var interactionRegistered = InteractionRegistered;
			if( interactionRegistered == null ) {
				return ec;
			}

			interactionRegistered( this, EventArgs.Empty );
			return ec;
		}

		/// <summary>
		/// Replaces all designer texts with resource strings; labels get a trailing colon, and
		/// shared strings are reused, e.g. both BACK buttons copy btnBack1.Text.
		/// </summary>
		protected override void ApplyLocalizationSettings()
		{
			string strPhoneNumber = Globals.ResourceManager.GetString( "ColumnHeader29" ); // "Phone Number"
			string strEmailAddress = Globals.ResourceManager.GetString( "ColumnHeader04" ); // "Email Address"
			string strPostalCode = Globals.ResourceManager.GetString( "ColumnHeader30" ); // "Postal Code"
			string strTitle = Globals.ResourceManager.GetString( "ColumnHeader05" ); // "Title"
			string strFirstName = Globals.ResourceManager.GetString( "ColumnHeader00" ); // "First Name"
			string strLastName = Globals.ResourceManager.GetString( "ColumnHeader01" ); // "Last Name"
			string strMobileNumber = Globals.ResourceManager.GetString( "ColumnHeader08" ); // "Mobile Number"

			Text = Globals.ResourceManager.GetString( "frmCustJourneyTitle" ); // "Customer Information"
			lblEnterSearchCriteria.Text = Globals.ResourceManager.GetString( "MsgEnterCustSearchCriteria" ); // "Please enter your search criteria:"
			lblPhoneNumber.Text = strPhoneNumber + ":";
			lblEmailAddress.Text = strEmailAddress + ":";
			lblPostalCode.Text = strPostalCode + ":";

			btnNext1.Text = Globals.ResourceManager.GetString( "Next" ); // "Next"
			lblNoMatchesFound.Text = Globals.ResourceManager.GetString( "MsgNoCustFound" );
			btnCreateCustomer.Text = Globals.ResourceManager.GetString( "btnCreateCustomerText" ); // "CREATE CUSTOMER"
			btnBack1.Text = Globals.ResourceManager.GetString( "Back" ); // "Back"

			titleDataGridViewTextBoxColumn.HeaderText = strTitle;
			firstNameDataGridViewTextBoxColumn.HeaderText = strFirstName;
			lastNameDataGridViewTextBoxColumn.HeaderText = strLastName;
			phoneNumberDataGridViewTextBoxColumn.HeaderText = strPhoneNumber;
			mobileNumberDataGridViewTextBoxColumn.HeaderText = strMobileNumber;
			emailAddressDataGridViewTextBoxColumn.HeaderText = strEmailAddress;
			postalCodeDataGridViewTextBoxColumn.HeaderText = strPostalCode;
			btnBack3.Text = btnBack1.Text;
			btnMergeProfiles.Text = Globals.ResourceManager.GetString( "btnMergeProfilesText" ); // "MERGE PROFILES"
			benNext3.Text = btnNext1.Text;

			btnCustGeneral.Text = Globals.ResourceManager.GetString( "GeneralText" ); // "General"
			btnCustNotes.Text = Globals.ResourceManager.GetString( "Msg168" ); // "Notes"
			btnCustInteractions.Text = Globals.ResourceManager.GetString( "RecentInteractions" ); // "Recent Interactions"

			lblCustTitle.Text = strTitle + ":";
			lblCustFirstName.Text = strFirstName + ":";
			lblCustLastName.Text = strLastName + ":";
			lblCustPhoneNumber.Text = lblPhoneNumber.Text;
			lblCustMobileNumber.Text = strMobileNumber + ":";
			lblCustEmailAddress.Text = lblEmailAddress.Text;
			lblCustPostalCode.Text = lblPostalCode.Text;

			lblRecentInteractions.Text = Globals.ResourceManager.GetString( "InteractionsWithinLastNdays" ); // "Interactions within the last: "
			lblDays.Text = Globals.ResourceManager.GetString( "Days" ); // "days"
			btnRefresh.Text = Globals.ResourceManager.GetString( "LabelRefresh" ); // "Refresh"
			InteractionDate.HeaderText = Globals.ResourceManager.GetString( "ColumnHeader09" ); // "Interaction Date"
			InteractionTypeDesc.HeaderText = Globals.ResourceManager.GetString( "QueueTypeText" );
			queueNameDataGridViewTextBoxColumn.HeaderText = Globals.ResourceManager.GetString( "QueueText" ); // "Queue"

			btnBack2.Text = btnBack1.Text;
			btnRegisterInteraction.Text = Globals.ResourceManager.GetString( "btnRegisterInteractionText" ); // "Register Interaction"
			btnUpdateProfile.Text = Globals.ResourceManager.GetString( "btnUpdateCustProfileText" ); // "UPDATE PROFILE"
			btnClose1.Text = Globals.ResourceManager.GetString( "CloseText" ); // "CLOSE"
			classificationDataGridViewColumn.Text = Globals.ResourceManager.GetString( "ClassificationText" ); // "Classification"
		}

		/// <summary>
		/// On the first show only, opens the profile directly when FindCustomers already found
		/// matches (it selected the first one); otherwise the search step is shown.
		/// </summary>
		protected override void OnShown( EventArgs e )
		{
			base.OnShown( e );

			if( !_shownOnce ) {
				if( _selectedCustomer != null && SearchResults != null && SearchResults.Count > 0 ) {
					pnlCustomerInfo.BringToFront();
					btnCustGeneral.PerformClick();
				} else {
					pnlSearchCriteria.BringToFront();
				}
			}

			_shownOnce = true;
		}

		/// <summary>
		/// Runs the base handlers first so that a cancel from them is honoured before any prompt
		/// appears.
		/// </summary>
		protected override void OnClosing( CancelEventArgs e )
		{
			base.OnClosing( e );

			if( e.Cancel ) {
				return;
			}

			// If there are pending changes in the UI, ask user if they will be lost by closing the window
			if( _selectedCustomer != null ) {
				// Unsaved edits on the profile panel are detected by comparing the normalised UI
				// fields with the selected customer.
				if( isUICustomerInfoChanged( _selectedCustomer ) ) {
					if( MessageBox.Show( this, Globals.ResourceManager.GetString( "MsgDiscardCustProfileChanges" ), Globals.ResourceManager.GetString( "ConfirmationText" ), MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.No ) {
						e.Cancel = true;
						return;
					}

					// Revert GUI to original selected customer
					populateCustomerInfo( _selectedCustomer );
				}
			}

			// If interaction has not been registered, ask if  user wants to close window without registering the interaction
			if( CustomerInteractionRegistrationEnabled ) {
				// Answering No keeps the form open; answering Yes closes it and logs a warning
				// with the session id.
				DialogResult dr = MessageBox.Show( this, Globals.ResourceManager.GetString( "MsgInteractionNotRegistered" ), Globals.ResourceManager.GetString( "ConfirmationText" ), MessageBoxButtons.YesNo, MessageBoxIcon.Question );
				e.Cancel = dr == DialogResult.No;
				if( !e.Cancel ) {
					Logging.LogWarning( string.Format( "{0} Closing customer info window without registering the current interaction", Globals.AgentWebServiceStub.GetCurrentSessionId() ) );
				}
			}
		}

		/// <summary>
		/// Changing the customer drops the bound interaction list and reloads the profile fields,
		/// which also brings the profile panel to front.
		/// </summary>
		private void setSelectedCustomer( CustomerInfo c )
		{
			_selectedCustomer = c;
			_customerInteractions = null;
			populateCustomerInfo( c );
		}

		/// <summary>
		/// Reads the search boxes, normalises the phone number and shows the matching panel. The
		/// phone box is rewritten to digits only, and an 11-digit number starting with 1 loses that
		/// digit in the criteria, e.g. "1 (555) 123-4567" becomes "15551234567" and then
		/// "5551234567".
		/// </summary>
		private void searchCustomers()
		{
			// Get search criteria from user and call FindCustomers
			txtSCPhoneNo.Text = Globals.GetDigits( txtSCPhoneNo.Text.Trim() );
			var sc = new SearchCriteriaInfo()
			{ 
				EmailAddress = txtSCEmailAddress.Text.Trim(),
				PhoneNumber = txtSCPhoneNo.Text.Trim(),
				PostalCode = txtSCPostalCode.Text.Trim()
			};

			// At least one criterion is required; otherwise a warning is shown and focus returns
			// to the phone box.
			if( sc.IsEmpty() ) {
				MessageBox.Show( this, Globals.ResourceManager.GetString( "Msg556" ), Globals.ResourceManager.GetString( "ErrorText" ), MessageBoxButtons.OK, MessageBoxIcon.Warning );
				txtSCPhoneNo.Focus();
				return;
			}

			if( sc.PhoneNumber.Length == 11 && sc.PhoneNumber[ 0 ] == '1' ) {
				sc.PhoneNumber = sc.PhoneNumber.Substring( 1 );
			}

			// Sends a new query only when no results are held or the criteria differ from the last
			// query, so pressing NEXT again after BACK reuses the earlier result list.
			if( SearchResults == null || !sc.Equals( _lastSearchCriteria ) ) {
				findCustomers( sc );
			}

			// A null result list means the service call failed, which is handled differently from
			// an empty list.
			if( SearchResults == null ) {
				showErrorSearchResults();
				return;
			}

			if( SearchResults.Count == 0 ) {
				showNoMatchesSearchResults();
				return;
			}

			// Called after findCustomers, whose selection of the first match brought the profile
			// panel up; this brings the match list back to front.
			showSearchResults( SearchResults );
		}

		private void showNoMatchesSearchResults()
		{
			pnlNegativeSearchResults.BringToFront();
		}

		/// <summary>
		/// Reuses the no-matches panel but replaces its label text with an error message.
		/// </summary>
		private void showErrorSearchResults()
		{
			// Error that happened when looking for customer info (FindCustomer call returned null)
			lblNoMatchesFound.Text = Globals.ResourceManager.GetString( "MsgErrSearchingCust" ); // "An error happened while searching for the customer profile. Please notify your system administrator about this problem."
			pnlNegativeSearchResults.BringToFront();
		}

		private void showSearchResults( List<CustomerInfo> searchResults )
		{
			// Binds the whole SearchResults list; the MERGE PROFILES button is offered only when
			// there are at least two matches.
			CustomerInfoBindingSource.DataSource = SearchResults;
			lblNMatchesFound.Text = string.Format( Globals.ResourceManager.GetString( "MsgXCustFound" ), searchResults.Count.ToString() );
			btnMergeProfiles.Visible = searchResults.Count > 1;
			pnlPositiveSearchResults.BringToFront();
		}

		/// <summary>
		/// Builds a CustomerInfo from the profile fields, all trimmed. Both phone boxes are
		/// rewritten in place to digits only, with the leading 1 of an 11-digit number removed, so
		/// the UI shows the same value that is saved or compared.
		/// </summary>
		private CustomerInfo getCustomerInfoFromUI()
		{
			txtCustPhoneNo.Text = Globals.GetDigits( txtCustPhoneNo.Text.Trim() );
			if( txtCustPhoneNo.Text.Length == 11 && txtCustPhoneNo.Text[ 0 ] == '1' ) {
				txtCustPhoneNo.Text = txtCustPhoneNo.Text.Substring( 1 );
			}

			txtCustMobilePhoneNo.Text = Globals.GetDigits( txtCustMobilePhoneNo.Text.Trim() );
			if( txtCustMobilePhoneNo.Text.Length == 11 && txtCustMobilePhoneNo.Text[ 0 ] == '1' ) {
				txtCustMobilePhoneNo.Text = txtCustMobilePhoneNo.Text.Substring( 1 );
			}

			return new CustomerInfo()
				{
					FirstName = txtCustFirstName.Text.Trim(),
					LastName = txtCustLastName.Text.Trim(),
					EmailAddress = txtCustEmailAddress.Text.Trim(),
					PostalCode = txtCustPostalCode.Text.Trim(),
					PhoneNumber = txtCustPhoneNo.Text.Trim(),
					MobileNumber = txtCustMobilePhoneNo.Text.Trim(),
					Notes = txtCustNotes.Text.Trim(),
					Title = txtCustTitle.Text.Trim()
				};
		}

		/// <summary>
		/// A null customer clears the profile but copies phone, email and postal code from the
		/// search boxes so a new customer starts from what was searched; null fields of an existing
		/// customer are shown as empty text.
		/// </summary>
		private void populateCustomerInfo( CustomerInfo custInfo )
		{
			if( custInfo == null ) {
				txtCustTitle.Text = string.Empty;
				txtCustFirstName.Text = string.Empty;
				txtCustLastName.Text = string.Empty;
				txtCustPhoneNo.Text = txtSCPhoneNo.Text;
				txtCustMobilePhoneNo.Text = string.Empty;
				txtCustEmailAddress.Text = txtSCEmailAddress.Text;
				txtCustPostalCode.Text = txtSCPostalCode.Text;
				txtCustNotes.Text = string.Empty;
			} else {
				txtCustTitle.Text = custInfo.Title ?? string.Empty;
				txtCustFirstName.Text = custInfo.FirstName ?? string.Empty;
				txtCustLastName.Text = custInfo.LastName ?? string.Empty;
				txtCustPhoneNo.Text = custInfo.PhoneNumber ?? string.Empty;
				txtCustMobilePhoneNo.Text = custInfo.MobileNumber ?? string.Empty;
				txtCustEmailAddress.Text = custInfo.EmailAddress ?? string.Empty;
				txtCustPostalCode.Text = custInfo.PostalCode ?? string.Empty;
				txtCustNotes.Text = custInfo.Notes ?? string.Empty;
			}

			pnlCustomerInfo.BringToFront();
		}

		/// <summary>
		/// Returns interactions of one customer for the last numberOfDays days, using the two-level
		/// cache. A null result from the service is not cached, so the next refresh asks again.
		/// </summary>
		private List<InteractionHistoryItem> getRecentCustomerInteractions( Guid customerId, int numberOfDays )
		{
			// Check if already asked for this same search in the same customer info session
			Dictionary<int, List<InteractionHistoryItem>> customerCache;
			if( _cachedInteractions.TryGetValue( customerId, out customerCache ) ) {
				List<InteractionHistoryItem> dayRangeCache;
				if( customerCache.TryGetValue( numberOfDays, out dayRangeCache ) ) {
					return dayRangeCache;
				}
			} else {
				// A new customer gets an empty day-range map here, which the service result is
				// then added to.
				customerCache = new Dictionary< int, List< InteractionHistoryItem > >();
				_cachedInteractions.Add( customerId, customerCache );
			}

			List< InteractionHistoryItem > interactions = convertToInteractionHistoryList( Globals.AgentWebServiceStub.FindCustomerInteractions( customerId, numberOfDays ) );
			if( interactions != null ) {
				customerCache.Add( numberOfDays, interactions );
			}

			return interactions;
		}

		/// <summary>
		/// Converts service records into grid items with local dates and localised type names, then
		/// sorts them newest first; a null input gives null.
		/// </summary>
		private List<InteractionHistoryItem> convertToInteractionHistoryList( List<InteractionInfo> list )
		{
			if( list == null ) {
				return null;
			}

			var interactions = new List<InteractionHistoryItem>();
			foreach( InteractionInfo i in list ) {
				interactions.Add( new InteractionHistoryItem()
					{
						InteractionDate = TimeZone.CurrentTimeZone.ToLocalTime( i.CreationDateUtc ),
						InteractionId = i.WorkItemId,
						InteractionType = i.WorkItemTypeId,
						InteractionTypeDesc = getLocalizedWorkItemTypeDescription( i.WorkItemTypeId ),
						QueueId = i.QueueId,
						QueueName = i.QueueName
					} );
			}

			// Negating CompareTo reverses the order, e.g. dates 1, 3 and 2 become 3, 2, 1.
			interactions.Sort( ( a, b ) => -a.InteractionDate.CompareTo( b.InteractionDate ) );

			return interactions;
		}

		/// <summary>
		/// Incoming and outgoing email share one label; any type not listed falls back to "Other".
		/// </summary>
		private string getLocalizedWorkItemTypeDescription( WorkItemType itemType )
		{
			switch( itemType ) {
				case WorkItemType.IncomingCall:
					return Globals.ResourceManager.GetString( "QueueTypeVoiceIn" ); // "Inbound Call"
				case WorkItemType.IncomingChatSession:
					return Globals.ResourceManager.GetString( "QueueTypeChat" ); // "Chat"
				case WorkItemType.IncomingEmail:
				case WorkItemType.OutgoingEmail:
					return Globals.ResourceManager.GetString( "QueueTypeEmail" ); // "Email"
				case WorkItemType.OutgoingCall:
					return Globals.ResourceManager.GetString( "QueueTypeVoiceOut" ); // "Outbound Call"
				default:
					return Globals.ResourceManager.GetString( "QueueTypeOther" ); // "Other"
			}
		}

		/// <summary>
		/// Reloads the interactions grid for the selected customer using the udDays value (1 to
		/// 90); with no selected customer the grid is emptied.
		/// </summary>
		private void btnRefresh_Click( object sender, EventArgs e )
		{
			try {
				if( _selectedCustomer == null ) {
					_customerInteractions = null;
				} else {
					_customerInteractions = getRecentCustomerInteractions( _selectedCustomer.Id, (int)udDays.Value );
				}

				CustomerInteractionsBindingSource.DataSource = _customerInteractions;
			} catch( Exception ex ) {
				Logging.LogEvent( string.Format( "{0} Error updating recent interactions", Globals.AgentWebServiceStub.GetCurrentSessionId() ), ex );
				MessageBox.Show( this, Globals.ResourceManager.GetString( "Msg154" ), Globals.ResourceManager.GetString( "ErrorText" ), MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
		}

		/// <summary>
		/// Null criteria fields are shown as empty boxes.
		/// </summary>
		private void displaySearchCriteria( SearchCriteriaInfo sc )
		{
			txtSCEmailAddress.Text = sc.EmailAddress ?? string.Empty;
			txtSCPhoneNo.Text = sc.PhoneNumber ?? string.Empty;
			txtSCPostalCode.Text = sc.PostalCode ?? string.Empty;
		}

		/// <summary>
		/// Queries the service and rebinds the match grid; a non-empty result selects its first
		/// customer. The criteria are remembered even when the call returns null, while
		/// SearchResults stays null so searchCustomers queries again.
		/// </summary>
		private void findCustomers( SearchCriteriaInfo sc )
		{
			SearchResults = Globals.AgentWebServiceStub.FindCustomers( sc.PhoneNumber, sc.PostalCode, sc.EmailAddress );
			CustomerInfoBindingSource.DataSource = SearchResults;
			if( SearchResults != null && SearchResults.Count > 0 ) {
				setSelectedCustomer( SearchResults[ 0 ] );
			}

			_lastSearchCriteria = sc;
		}

		/// <summary>
		/// Compares each profile field case-sensitively; any difference counts as a change. Calling
		/// it rewrites the phone boxes through getCustomerInfoFromUI.
		/// </summary>
		private bool isUICustomerInfoChanged( CustomerInfo c )
		{
			CustomerInfo uc = getCustomerInfoFromUI();

			if( string.Compare( uc.EmailAddress, c.EmailAddress, false ) != 0
				|| string.Compare( uc.FirstName, c.FirstName, false ) != 0
				|| string.Compare( uc.LastName, c.LastName, false ) != 0
				|| string.Compare( uc.MobileNumber, c.MobileNumber, false ) != 0
				|| string.Compare( uc.Notes, c.Notes, false ) != 0
				|| string.Compare( uc.PhoneNumber, c.PhoneNumber, false ) != 0
				|| string.Compare( uc.PostalCode, c.PostalCode, false ) != 0
				|| string.Compare( uc.Title, c.Title, false ) != 0 ) {
				return true;
			}

			return false;
		}

		#region Search Criteria UI Event-Handling Methods

		private void btnClose_Click( object sender, EventArgs e )
		{
			Close();
		}

		private void btnSearch_Click( object sender, EventArgs e )
		{
			searchCustomers();
		}

		private void btnBackToSearch_Click( object sender, EventArgs e )
		{
			pnlSearchCriteria.BringToFront();
		}

		/// <summary>
		/// Merges exactly two selected profiles. The grid's current row is the customer that is
		/// kept (cust1); the other selected row is cust0, and its index is the entry removed from
		/// SearchResults after the service merges cust0 into the call together with cust1.
		/// </summary>
		private void btnMergeProfiles_Click( object sender, EventArgs e )
		{
			// Get the two selected rows
			if( grdCustProfiles.SelectedRows == null || grdCustProfiles.SelectedRows.Count != 2 ) {
				MessageBox.Show( this, Globals.ResourceManager.GetString( "Msg553" ), Globals.ResourceManager.GetString( "ErrorText" ), MessageBoxButtons.OK, MessageBoxIcon.Warning );
				return;
			}

			// Sort customers so that information from newer customer is still the one that remains
			DataGridViewRow r0 = grdCustProfiles.CurrentRow; // In this grid current row is always the newly added one until you exit edit mode
			DataGridViewRow r1;
			if( grdCustProfiles.SelectedRows[ 0 ] != r0 ) {
				r1 = grdCustProfiles.SelectedRows[ 0 ];
			} else {
				r1 = grdCustProfiles.SelectedRows[ 1 ];
			}

			// Get prev and current selected items
			int customerIndexToRemove = r1.Index;
			var cust0 = r1.DataBoundItem as CustomerInfo;
			var cust1 = r0.DataBoundItem as CustomerInfo;

			// Ask for confirmation
			if( MessageBox.Show( this, string.Format( Globals.ResourceManager.GetString( "MsgConfirmCustProfileMerging" ), cust0.Title, cust0.FirstName, cust0.LastName, cust0.PhoneNumber, cust1.Title, cust1.FirstName, cust1.LastName, cust1.PhoneNumber ), Globals.ResourceManager.GetString( "ConfirmationText" ), MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.No ) {
				return;
			}

			ErrorCode ec = Globals.AgentWebServiceStub.MergeCustomers( cust0.Id, cust1.Id );
			if( ec != ErrorCode.Success ) {
				MessageBox.Show( this, Globals.ResourceManager.GetString( "Msg565" ), Globals.ResourceManager.GetString( "ErrorText" ), MessageBoxButtons.OK, MessageBoxIcon.Warning );
				return;
			}

			// Update UI (results page)
			CustomerInfoBindingSource.DataSource = null;
			SearchResults.RemoveAt( customerIndexToRemove );
			showSearchResults( SearchResults );
			// After a merge the first remaining match becomes the selected customer.
			setSelectedCustomer( SearchResults[ 0 ] );
		}

		/// <summary>
		/// Opens the profile for exactly one selected match; zero and several selected rows get
		/// different warnings.
		/// </summary>
		private void btnViewCustInfo_Click( object sender, EventArgs e )
		{
			if( grdCustProfiles.SelectedRows == null || grdCustProfiles.SelectedRows.Count == 0 ) {
				MessageBox.Show( this, Globals.ResourceManager.GetString( "Msg554" ), Globals.ResourceManager.GetString( "ErrorText" ), MessageBoxButtons.OK, MessageBoxIcon.Warning );
				return;
			}

			if( grdCustProfiles.SelectedRows.Count > 1 ) {
				MessageBox.Show( this, Globals.ResourceManager.GetString( "Msg555" ), Globals.ResourceManager.GetString( "ErrorText" ), MessageBoxButtons.OK, MessageBoxIcon.Warning );
				return;
			}

			setSelectedCustomer( (CustomerInfo)grdCustProfiles.SelectedRows[ 0 ].DataBoundItem );
			pnlCustomerInfo.BringToFront();
			btnCustGeneral.PerformClick();
		}

		#endregion

		#region Customer Profile UI Event-Handling Methods

		/// <summary>
		/// Returns to the match list when a customer is selected, and to the search step for a new
		/// unsaved customer.
		/// </summary>
		private void btnBack2_Click( object sender, EventArgs e )
		{
			if( _selectedCustomer == null ) {
				pnlSearchCriteria.BringToFront();
				return;
			}

			showSearchResults( SearchResults );
		}

		/// <summary>
		/// Validates the profile and then creates or updates it. First and last name are required,
		/// an email must pass IsEmailAddressValid when given, and at least one of email, phone or
		/// mobile must be present.
		/// </summary>
		private void btnUpdateProfile_Click( object sender, EventArgs e )
		{
			CustomerInfo c = getCustomerInfoFromUI();

			if( string.IsNullOrEmpty( c.FirstName ) ) {
				MessageBox.Show( this, Globals.ResourceManager.GetString( "Msg557" ), Globals.ResourceManager.GetString( "ErrorText" ), MessageBoxButtons.OK, MessageBoxIcon.Warning );
				return;
			}

			if( string.IsNullOrEmpty( c.LastName ) ) {
				MessageBox.Show( this, Globals.ResourceManager.GetString( "Msg558" ), Globals.ResourceManager.GetString( "ErrorText" ), MessageBoxButtons.OK, MessageBoxIcon.Warning );
				return;
			}

			if( !string.IsNullOrEmpty( c.EmailAddress ) && !EmailHelpers.IsEmailAddressValid( c.EmailAddress ) ) {
				MessageBox.Show( this, Globals.ResourceManager.GetString( "Msg559" ), Globals.ResourceManager.GetString( "ErrorText" ), MessageBoxButtons.OK, MessageBoxIcon.Warning );
				return;
			}

			if( string.IsNullOrEmpty( c.EmailAddress ) && string.IsNullOrEmpty( c.PhoneNumber ) && string.IsNullOrEmpty( c.MobileNumber ) ) {
				MessageBox.Show( this, Globals.ResourceManager.GetString( "Msg560" ), Globals.ResourceManager.GetString( "ErrorText" ), MessageBoxButtons.OK, MessageBoxIcon.Warning );
				return;
			}

			// Update/add info in potential customers
			if( _selectedCustomer == null ) {
				// New customer must be added to database
				c.CreationDateUtc = DateTime.UtcNow;
				c.Id = Guid.NewGuid();
				c.CreatedByUserId = -1; // This will make the server use the current session info. So here we just need to make sure the value is not = _currentUser.Id
				if( Globals.AgentWebServiceStub.RegisterCustomer( c ) != ErrorCode.Success ) {
					MessageBox.Show( this, Globals.ResourceManager.GetString( "Msg561" ), Globals.ResourceManager.GetString( "ErrorText" ), MessageBoxButtons.OK, MessageBoxIcon.Warning );
					return;
				}

				// Update GUI
				SearchResults = new List< CustomerInfo >();
				SearchResults.Add( c );
				CustomerInfoBindingSource.DataSource = SearchResults;
				setSelectedCustomer( c );
			} else {
				// Update customer in database
				c.CreationDateUtc = _selectedCustomer.CreationDateUtc;
				c.Id = _selectedCustomer.Id;
				c.CreatedByUserId = _selectedCustomer.CreatedByUserId;
				if( Globals.AgentWebServiceStub.UpdateCustomer( c ) != ErrorCode.Success ) {
					MessageBox.Show( this, Globals.ResourceManager.GetString( "Msg562" ), Globals.ResourceManager.GetString( "ErrorText" ), MessageBoxButtons.OK, MessageBoxIcon.Warning );
					return;
				}

				// Update GUI
				setSelectedCustomer( c );
				// Writes the saved customer back into the result list at the row selected in the
				// match grid, so that grid must still have one selected row.
				SearchResults[ grdCustProfiles.SelectedRows[ 0 ].Index ] = _selectedCustomer;
			}
		}

		private void btnBack_Click( object sender, EventArgs e )
		{
			pnlSearchCriteria.BringToFront();
		}

		/// <summary>
		/// Forgets the last search so the next NEXT press always queries again, and opens an empty
		/// profile prefilled from the search boxes.
		/// </summary>
		private void btnCreateCustomer_Click( object sender, EventArgs e )
		{
			_lastSearchCriteria = null;
			SearchResults = null;
			setSelectedCustomer( null );
			populateCustomerInfo( _selectedCustomer );
			pnlCustomerInfo.BringToFront();
			btnCustGeneral.PerformClick();
		}

		#endregion

		#region Customer Interactions UI Event-Handling Methods

		/// <summary>
		/// Registers the interaction after the user confirms. Focus is moved to a label first. It
		/// does nothing when registration is already done or no current interaction was given, and
		/// requires the profile to be saved first.
		/// </summary>
		private void btnRegisterInteraction_Click( object sender, EventArgs e )
		{
			this.ActiveControl = lblCustTitle;

			if( !CustomerInteractionRegistrationEnabled || CurrentInteractionInfo == null ) {
				return;
			}

			if( _selectedCustomer == null ) {
				MessageBox.Show( this, Globals.ResourceManager.GetString( "MsgMustUpdateCustProfile" ), Globals.ResourceManager.GetString( "ErrorText" ), MessageBoxButtons.OK, MessageBoxIcon.Warning );
				return;
			}

			if( MessageBox.Show( this, Globals.ResourceManager.GetString( "Msg563" ), Globals.ResourceManager.GetString( "ConfirmationText" ), MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.No ) {
				return;
			}

			//Register the information in GMS
			ErrorCode ec = RegisterCurrentInteraction();
			if( ec != ErrorCode.Success ){
				MessageBox.Show( this, Globals.ResourceManager.GetString( "Msg564" ), Globals.ResourceManager.GetString( "ErrorText" ), MessageBoxButtons.OK, MessageBoxIcon.Warning );
				return;
			}
		}

		private void btnClose1_Click( object sender, EventArgs e )
		{
			Close();
		}

		/// <summary>
		/// The three tab buttons act as one group: each handler checks its own button, unchecks the
		/// others and shows only its own font in bold.
		/// </summary>
		private void btnCustGeneral_Click( object sender, EventArgs e )
		{
			btnCustGeneral.Checked = true;
			btnCustNotes.Checked = false;
			btnCustInteractions.Checked = false;

			pnlCustomerInfo.BringToFront();
			pnlCustGeneral.BringToFront();

			btnCustGeneral.Font = new Font( btnCustGeneral.Font, FontStyle.Bold );
			btnCustNotes.Font = new Font( btnCustNotes.Font, FontStyle.Regular );
			btnCustInteractions.Font = new Font( btnCustInteractions.Font, FontStyle.Regular );
		}

		private void btnCustNotes_Click( object sender, EventArgs e )
		{
			btnCustGeneral.Checked = false;
			btnCustNotes.Checked = true;
			btnCustInteractions.Checked = false;

			pnlCustomerInfo.BringToFront();
			pnlCustNotes.BringToFront();

			btnCustGeneral.Font = new Font( btnCustGeneral.Font, FontStyle.Regular );
			btnCustNotes.Font = new Font( btnCustNotes.Font, FontStyle.Bold );
			btnCustInteractions.Font = new Font( btnCustInteractions.Font, FontStyle.Regular );
		}

		private void btnCustInteractions_Click( object sender, EventArgs e )
		{
			btnCustGeneral.Checked = false;
			btnCustNotes.Checked = false;
			btnCustInteractions.Checked = true;

			// The interactions tab reloads its data before it is shown, using the cache when the
			// same day count was used before.
			btnRefresh.PerformClick();
			pnlCustomerInfo.BringToFront();
			pnlCustInteractions.BringToFront();

			btnCustGeneral.Font = new Font( btnCustGeneral.Font, FontStyle.Regular );
			btnCustNotes.Font = new Font( btnCustNotes.Font, FontStyle.Regular );
			btnCustInteractions.Font = new Font( btnCustInteractions.Font, FontStyle.Bold );
		}

		/// <summary>
		/// Handles clicks on the Classification link only; the row index is used directly as an
		/// index into _customerInteractions.
		/// </summary>
		private void grdInteractions_CellContentClick( object sender, DataGridViewCellEventArgs e )
		{
			try {
				if( grdInteractions.Columns[ e.ColumnIndex ] != classificationDataGridViewColumn ) {
					return;
				}

				// Get the interaction for the current row
				InteractionHistoryItem ihi = _customerInteractions[ e.RowIndex ];

				// Get disposition for this interaction (may return null if there is no disposition for this isteraction)
				ItemDispositionInformationEx disposition = getDispositionForInteraction( ihi.InteractionId, ihi.InteractionType );
				// Null means the lookup failed and is reported as an error.
				if( disposition == null ) {
					MessageBox.Show( this, Globals.ResourceManager.GetString( "Msg566" ), Globals.ResourceManager.GetString( "ErrorText" ), MessageBoxButtons.OK, MessageBoxIcon.Error );
					return;
				}

				// Reference comparison with the shared empty instance tells "no classification"
				// apart from real data.
				if( disposition == EmptyDisposition.Value ) {
					MessageBox.Show( this, Globals.ResourceManager.GetString( "Msg567" ), Globals.ResourceManager.GetString( "InformationText" ), MessageBoxButtons.OK, MessageBoxIcon.Information );
					return;
				}

				// Display the classification
				using( var dlg = new ItemDispositionForm() ) {
					dlg.Text = Globals.ResourceManager.GetString( "Msg278" );
					dlg.ItemDisposition = disposition;
					dlg.ReadOnly = true;
					dlg.ShowDialog( this );
				}
			} catch( Exception ex ) {
				// Any other error is only logged; the user sees no message.
				Logging.LogEvent( string.Format( "{0} Error getting disposition info for interaction", Globals.AgentWebServiceStub.GetCurrentSessionId() ), ex );
			}
		}

		/// <summary>
		/// Returns the cached classification or fetches it with the archived-disposition call for
		/// the work item type. A null service result and an all-empty disposition are both stored
		/// as EmptyDisposition.Value. Types without a case, such as outgoing email, leave the value
		/// null, which is cached and returned as is. An exception returns null without caching, so
		/// a later click tries again.
		/// </summary>
		private ItemDispositionInformationEx getDispositionForInteraction( string interactionId, WorkItemType workItemType )
		{
			try {
				ItemDispositionInformationEx classification;
				if( _cachedClassifications.TryGetValue( interactionId, out classification ) ) {
					return classification;
				}

				switch( workItemType ) {
					case WorkItemType.IncomingCall:
						classification = Globals.AgentWebServiceStub.GetArchivedInboundCallDisposition( interactionId ) ?? EmptyDisposition.Value;
						break;
					case WorkItemType.OutgoingCall:
						classification = Globals.AgentWebServiceStub.GetArchivedOutboundCallDisposition( interactionId ) ?? EmptyDisposition.Value;
						break;
					case WorkItemType.IncomingChatSession:
						classification = Globals.AgentWebServiceStub.GetArchivedInboundChatSessionDisposition( interactionId ) ?? EmptyDisposition.Value;
						break;
					case WorkItemType.IncomingEmail:
						classification = Globals.AgentWebServiceStub.GetArchivedInboundMailDisposition( interactionId ) ?? EmptyDisposition.Value;
						break;
					default:
						Logging.LogWarning( string.Format( "{0} Cannot get disposition info for interaction {1}. Interaction type {2} is not supported", Globals.AgentWebServiceStub.GetCurrentSessionId(), interactionId, ( (int)workItemType ).ToString() ) );
						break;
				}

				// Replaces a disposition whose fields are all empty with the shared empty
				// instance, so the click handler can recognise it by reference.
				if( isEmptyClassification( classification ) ) {
					classification = EmptyDisposition.Value;
				}

				_cachedClassifications.Add( interactionId, classification ); // Will be EmptyDisposition.Value if no disposition for this interaction
				return classification;
			} catch( Exception ex ) {
				Logging.LogEvent( string.Format( "{0} Error getting disposition info for interaction {1}", Globals.AgentWebServiceStub.GetCurrentSessionId(), interactionId ), ex );
				return null;
			}
		}

		/// <summary>
		/// True only for a non-null disposition whose text fields are all null or empty and whose
		/// two flags are false; a null input gives false.
		/// </summary>
		private bool isEmptyClassification( ItemDispositionInformationEx c )
		{
			// Getting disposition return null in case something goes wrong, it returns an empty disposition if there's no disposition for the given interaction.
			//	This is because there is an ongoing bug that allows user to specify empty disposition.
			// Workaround: display no classification for any customer journey relating to disposition that has no data for any of its fields
			return
				c != null &&
				string.IsNullOrEmpty( c.CallerType ) &&
				string.IsNullOrEmpty( c.CallerTypeRefNo1 ) &&
				string.IsNullOrEmpty( c.CallerTypeRefNo2 ) &&
				string.IsNullOrEmpty( c.CallerTypeRefNo3 ) &&
				string.IsNullOrEmpty( c.MainSubject ) &&
				string.IsNullOrEmpty( c.SubSubject ) &&
				string.IsNullOrEmpty( c.SubSubjectDetail ) &&
				string.IsNullOrEmpty( c.Resolution ) &&
				string.IsNullOrEmpty( c.Notes ) &&
				c.FlagToSupervisor == false &&
				string.IsNullOrEmpty( c.FlagToSupervisorReason ) &&
				c.FlagToSystemAdmin == false &&
				string.IsNullOrEmpty( c.FlagToSystemAdminReason );
		}

		#endregion
	}
}

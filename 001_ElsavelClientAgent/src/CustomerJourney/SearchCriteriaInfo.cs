namespace Elsavel.Client.Agent.CustomerJourney
{
	/// <summary>
	/// Customer search criteria. Two criteria are equal when all three values match, so a repeated
	/// search can reuse the last results.
	/// </summary>
	public class SearchCriteriaInfo
	{
		public string PhoneNumber { get; set; }

		public string EmailAddress { get; set; }

		public string PostalCode { get; set; }

		/// <summary>
		/// True when no criterion has a value to search by.
		/// </summary>
		public bool IsEmpty()
		{
			// A value of white space only still counts as a criterion.
			return string.IsNullOrEmpty( PhoneNumber ) && string.IsNullOrEmpty( EmailAddress ) && string.IsNullOrEmpty( PostalCode );
		}

		public override bool Equals( object obj )
		{
			var other = obj as SearchCriteriaInfo;
			if( other == null ) {
				return false;
			}

			// Null and empty compare as equal, so a criterion never set matches a cleared one.
			return ( PhoneNumber ?? string.Empty ) == ( other.PhoneNumber ?? string.Empty )
				&& ( EmailAddress ?? string.Empty ) == ( other.EmailAddress ?? string.Empty )
				&& ( PostalCode ?? string.Empty ) == ( other.PostalCode ?? string.Empty );
		}

		public override int GetHashCode()
		{
			// Maps null to empty as Equals does, so equal criteria give equal hashes.
			return ( PhoneNumber ?? string.Empty ).GetHashCode() ^ ( EmailAddress ?? string.Empty ).GetHashCode() ^ ( PostalCode ?? string.Empty ).GetHashCode();
		}
	}
}

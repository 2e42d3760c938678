/*
 * Converts enum values from one type to another: web-service error codes map by member name, and
 * common transfer statuses map by their integer value.
 */
using System;
using Elsavel.Client.Agent.AgentWebService;
using Elsavel.Common;

namespace Elsavel.Client.Agent.Services
{
	static class AgentWSExtensions
	{
		public static Elsavel.Common.ErrorCode ToCoreErrorCode(this AgentWebService.ErrorCode wsErrorCode)
		{
			// Enum.Parse throws if the common enum has no member with the same name.
			return (Elsavel.Common.ErrorCode)Enum.Parse(typeof(Elsavel.Common.ErrorCode), wsErrorCode.ToString());
		}

		public static AgentWebService.CallTransferStatus ToWSCallTransferStatus(this Elsavel.Common.CallTransferStatus status)
		{
			// A value with no matching member still casts without error.
			return (AgentWebService.CallTransferStatus)(int)status;
		}
	}
}

/*
 * Internal client contract: loads player stats through a status callback and builds token clients
 * and a platform configuration.
 */
using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native.PInvoke;

namespace GooglePlayGames
{
	internal interface IClientImpl
	{
		void GetPlayerStats(IntPtr apiClientPtr, Action<CommonStatusCodes, PlayerStats> callback);

		TokenClient CreateTokenClient(string playerId, bool reset);

		PlatformConfiguration CreatePlatformConfiguration();
	}
}

using System;

namespace GsmLink.Comm
{
	/// <summary>
	/// Represents a communication driver with a device.
	/// </summary>
	public interface ICommDriver
	{
		/// <summary>
		/// Gets the configuration file name.
		/// </summary>
		string ConfigFile { get; }

		/// <summary>
		/// Gets the profile name.
		/// </summary>
		string ProfileName { get; }

		/// <summary>
		/// Gets a value indicating whether the driver has a user interface for 
		/// configuration.
		/// </summary>
		bool HasConfigDialogBox { get; }

		/// <summary>
		/// Gets a value indicating whether the driver has its own configuration file.
		/// </summary>
		bool HasOwnConfigFile { get; }

		/// <summary>
		/// Gets a value indicating if the driver has been configured with a correct profile.
		/// </summary>
		bool IsConfigured { get; }
			
		/// <summary>
		/// Configures the driver.
		/// </summary>
		/// <param name="configFile">The configuration file.</param>
		/// <param name="profileName">The profile name.</param>
		/// <exception cref="ArgumentException">configFile is null or an empty string 
		/// -or- profileName is null or an empty string.</exception>
		/// <exception cref="TimeoutException">Configuration properties are not specified or invalid.</exception>
		/// <exception cref="CommDriverException">The driver failed to configure with specified configuration properties.</exception>
		void Configure(string configFile, string profileName);

		/// <summary>
		/// Opens a user interface for configuring the driver.
		/// </summary>
		void ShowConfigDialogBox();

		/// <summary>
		/// Gets a value indicating whether the driver has been started.
		/// </summary>
		bool IsStarted { get; }

		/// <summary>
		/// Starts the driver.
		/// </summary>
		/// <exception cref="TimeoutException">The driver has lost its reference to the device.</exception>
		void Start();

		/// <summary>
		/// Stops the driver.
		/// </summary>
		void Stop();

		/// <summary>
		/// Sends a command to the device.
		/// </summary>
		/// <param name="command">The command to send.</param>
		/// <returns>True if the command has been successfully sent, false otherwise.</returns>
		/// <exception cref="InvalidOperationException">The driver is not started.</exception>
		/// <exception cref="TimeoutException">The specified command cannot be sent to the device due to a communication error.</exception>
		/// <exception cref="CommDriverException">The driver failed to send the specified command to the device.</exception>
		bool SendCommand(string command);

		/// <summary>
		/// Gets the device response for a query. Called in a "read loop" to fetch continuous data.
		/// </summary>
		/// <param name="endTokens">The end tokens.</param>
		/// <param name="timeout">The time to wait for the completion of the read operation.</param>
		/// <returns>The device response.</returns>
		/// <exception cref="ArgumentException">endTokens is an empty array -or- endTokens contains a null string or an empty string.</exception>
		/// <exception cref="InvalidOperationException">The driver is not started.</exception>
		/// <exception cref="TimeoutException">The specified command cannot be sent to the device due to a communication error.</exception>
		/// <exception cref="CommDriverException">The driver failed to send the specified command to the device, or response timeout.</exception>
		string GetResponse(string[] endTokens, TimeSpan timeout);

		/// <summary>
		/// Runs a command and returns the device response.
		/// </summary>
		/// <param name="command">The command to send.</param>
		/// <param name="endTokens">The tokens marking the end of the response.</param>
		/// <param name="timeout">The time to wait for the completion of the transaction.</param>
		/// <returns>The device response.</returns>
		/// <exception cref="ArgumentException">endTokens is an array that has zero length or contains null strings or empty strings.</exception>
		/// <exception cref="InvalidOperationException">The driver is not started.</exception>
		/// <exception cref="TimeoutException">The specified command cannot be sent to the device due to a communication error.</exception>
		/// <exception cref="CommDriverException">The driver failed to send the specified command to the device, or response timeout.</exception>
		string Transact(string command, string[] endTokens, TimeSpan timeout);

		/// <summary>
		/// Runs a list of commands and returns several device responses.
		/// </summary>
		/// <param name="commands">The commands to send.</param>
		/// <param name="endTokens">The tokens marking the end of the responses.</param>
		/// <param name="successTokens">The tokens marking the success of commands.</param>
		/// <param name="responses">The device responses.</param>
		/// <param name="pauseTime">The sleep time between two consecutive commands.</param>
		/// <param name="timeout">The time to wait for the completion of the transaction.</param>
		/// <returns>
		/// The index of the first invalid response, or the length of commands array if all responses are valid.
		/// </returns>
		/// <exception cref="ArgumentException">endTokens is an array that has zero length or contains null strings or empty strings.</exception>
		/// <exception cref="InvalidOperationException">The driver is not started.</exception>
		/// <exception cref="TimeoutException">A specified command cannot be sent to the device due to a communication error.</exception>
		/// <exception cref="CommDriverException">The driver failed to send a specified command to the device, or response timeout.</exception>
		string Transact(string[] commands, string[][] endTokens, string[] successTokens, out string[] responses, TimeSpan pauseTime, TimeSpan timeout);
	}
}

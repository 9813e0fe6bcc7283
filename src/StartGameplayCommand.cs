/*
 * Declares a StrangeIoC command whose only member is an empty parameterless constructor.
 */
using strange.extensions.command.impl;

public class StartGameplayCommand : Command
{

	#region Constructor


	public StartGameplayCommand()
	{
	}


	#endregion
}

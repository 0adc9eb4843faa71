/*
 * Eight empty command types for game flow and deactivation, each adding nothing to the base uFrame
 * ViewModelCommand.
 */
namespace Draterex
{

	public class StartGameCommand : uFrame.MVVM.ViewModelCommand
	{
	}

	public class PauseGameCommand : uFrame.MVVM.ViewModelCommand
	{
	}

	public class UnpauseGameCommand : uFrame.MVVM.ViewModelCommand
	{
	}

	public class FinishGameCommand : uFrame.MVVM.ViewModelCommand
	{
	}

	public class ReloadGameCommand : uFrame.MVVM.ViewModelCommand
	{
	}

	public class SetupGameCommand : uFrame.MVVM.ViewModelCommand
	{
	}

	/// <summary>
	/// WorldObjectControllerBase.DeactivateHandler receives this command and casts its Sender to
	/// WorldObjectViewModel.
	/// </summary>
	public class DeactivateCommand : uFrame.MVVM.ViewModelCommand
	{
	}

	public class ExitGameCommand : uFrame.MVVM.ViewModelCommand
	{
	}

}

using UnityEngine;

namespace Draterex {
/// <summary>
/// Commands without payload, sent to place an item in the world, take it away, or pick it up.
/// </summary>
public class SpawnItemCommand : uFrame.MVVM.ViewModelCommand {
	
	}

public class DespawnItemCommand : uFrame.MVVM.ViewModelCommand {
	
	}

public class PickUpItemCommand : uFrame.MVVM.ViewModelCommand {
	
	}
}

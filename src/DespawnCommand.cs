/*
 * Command with no fields of its own beyond what ViewModelCommand holds.
 */
using UnityEngine;

namespace Draterex {
public class DespawnCommand : uFrame.MVVM.ViewModelCommand {
	
	}
}

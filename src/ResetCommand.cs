/*
 * Empty command subclass that adds nothing to the ViewModelCommand base class.
 */
using UnityEngine;

namespace Draterex {
public class ResetCommand : uFrame.MVVM.ViewModelCommand {
	
	}
}

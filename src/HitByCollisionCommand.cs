/*
 * No members of its own; an instance carries only base-class fields.
 */
using UnityEngine;

namespace Draterex {
public class HitByCollisionCommand : uFrame.MVVM.ViewModelCommand {
	
	}
}

/*
 * Scene view of a chase target. Each frame it copies the object's position and forward direction
 * into the view model before the base update, then runs the invulnerability timer. Invulnerable
 * turning true shows the shield and starts a ten-second countdown; when the countdown runs out,
 * the view model's Invulnerable is cleared. InvulnerableChanged(false) hides the shield.
 */
using System;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Attributes;
using uFrame.MVVM.Bindings;
using UniRx;
using Invert.StateMachine;
namespace Draterex
{
    public class ChaseTargetView : ChaseTargetViewBase
    {
        private Vector3 _position;
        private bool _invul;
        private float _invulTimer;
        public GameObject shieldEffect; 

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }


        public override void Update()
        {
            if (ChaseTarget != null)
            {
                ChaseTarget.Position = transform.position;
                ChaseTarget.Rotation = transform.forward;
            }

            base.Update();

            // _invul only changes in InvulnerableChanged, so the countdown keeps running until the
            // view model reports false.
            if (_invul)
            {
                _invulTimer -= Time.deltaTime;
                if ( _invulTimer <= 0f)
                {
                    ChaseTarget.Invulnerable = false;
                }
            }
        }

        public override void InvulnerableChanged(bool arg1)
        {
            _invul = arg1;

            if (arg1)
            {
                // Each change to true restarts the countdown at ten seconds, and Update subtracts
                // Time.deltaTime from it once per frame.
                _invulTimer = 10;
                if (shieldEffect != null)
                {
                    shieldEffect.SetActive(true);
                }
            }
            else
            {
                if (shieldEffect != null)
                {
                    shieldEffect.SetActive(false);
                }
            }
        }

        public override void TargetedChanged(bool arg1)
        {
        }
    }
}

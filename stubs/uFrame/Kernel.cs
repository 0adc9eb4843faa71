// Replacement for uFrame's kernel: the event aggregator, system loaders, services, components
// and the kernel that loads them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using uFrame.IOC;
using UnityEngine;

namespace uFrame.Kernel
{
    public interface IEventAggregator
    {
        IObservable<TEvent> GetEvent<TEvent>();
        void Publish<TEvent>(TEvent evt);
    }

    public class EventAggregator : IEventAggregator
    {
        readonly Subject<object> events = new Subject<object>();
        public IObservable<TEvent> GetEvent<TEvent>() { return System.Reactive.Linq.Observable.OfType<TEvent>(events); }
        public void Publish<TEvent>(TEvent evt) { events.OnNext(evt); }
    }

    // The kernel scene's root: loads every SystemLoader on it or under it, then sets up every
    // service, then tells services, components and views that the kernel is loaded.
    public class uFrameKernel : MonoBehaviour
    {
        static IUFrameContainer _container;
        static IEventAggregator _eventAggregator;

        public static uFrameKernel Instance { get; private set; }
        public static bool IsKernelLoaded { get; private set; }
        public static IUFrameContainer Container { get { return _container ?? (_container = new UFrameContainer()); } }
        public static IEventAggregator EventAggregator { get { return _eventAggregator ?? (_eventAggregator = new EventAggregator()); } }

        void Awake()
        {
            Instance = this;
            IsKernelLoaded = false;
            _container = new UFrameContainer();
            _eventAggregator = new EventAggregator();
            DontDestroyOnLoad(gameObject);
        }

        /// <summary>
        /// The whole startup runs in this one Start call and publishes no event on the aggregator,
        /// unlike uFrame's kernel, which publishes SystemsLoadedEvent and KernelLoadedEvent as it
        /// loads.
        /// </summary>
        void Start()
        {
            Container.RegisterInstance<IUFrameContainer>(Container);
            Container.RegisterInstance<IEventAggregator>(EventAggregator);
            var loaders = GetComponentsInChildren<SystemLoader>();
            foreach (var loader in loaders)
            {
                loader.Container = Container;
                loader.EventAggregator = EventAggregator;
                loader.Load();
            }
            var services = GetComponentsInChildren<SystemServiceMonoBehavior>();
            foreach (var service in services)
                for (var t = service.GetType(); t != typeof(SystemServiceMonoBehavior); t = t.BaseType)
                    Container.RegisterInstance(t, service, null, false);
            Container.InjectAll();
            foreach (var controller in Container.ResolveAll<uFrame.MVVM.Controller>()) controller.Setup();
            foreach (var service in services) service.Setup();
            foreach (var service in services) service.KernelLoaded();
            foreach (var sceneLoader in GetComponentsInChildren<ISceneLoader>()) Container.Inject(sceneLoader);
            SceneLoaders.Listen(this);
            IsKernelLoaded = true;
            Debug.Log("Kernel loaded: " + loaders.Length + " systems, " + services.Length + " services");
        }

        readonly List<IDisposable> subscriptions = new List<IDisposable>();
        internal void OnKernelEvent<TEvent>(Action<TEvent> handler)
        {
            subscriptions.Add(System.ObservableExtensions.Subscribe(EventAggregator.GetEvent<TEvent>(), handler));
        }

        void OnDestroy()
        {
            foreach (var s in subscriptions) s.Dispose();
            if (Instance == this) { Instance = null; IsKernelLoaded = false; }
        }
    }

    public class SystemLoader : MonoBehaviour
    {
        public IUFrameContainer Container { get; set; }
        public IEventAggregator EventAggregator { get; set; }
        public virtual void Load() { }
        public TViewModel CreateViewModel<TViewModel>(string identifier = null) where TViewModel : uFrame.MVVM.ViewModel
        {
            return uFrame.MVVM.Controller.CreateFor<TViewModel>(identifier);
        }
    }

    // A service on the kernel: injected, then Setup, then KernelLoaded.
    public class SystemServiceMonoBehavior : MonoBehaviour
    {
        public IEventAggregator EventAggregator { get { return uFrameKernel.EventAggregator; } }
        public virtual void Setup() { }
        public virtual void KernelLoaded() { }
        public void Publish(object evt) { EventAggregator.Publish(evt); }
        public IObservable<TEvent> OnEvent<TEvent>() { return EventAggregator.GetEvent<TEvent>(); }
        public TViewModel CreateViewModel<TViewModel>(string identifier = null) where TViewModel : uFrame.MVVM.ViewModel
        {
            return uFrame.MVVM.Controller.CreateFor<TViewModel>(identifier);
        }
    }

    // A scene component of the game: waits for the kernel, is injected, then KernelLoaded.
    public class uFrameComponent : MonoBehaviour
    {
        public IEventAggregator EventAggregator { get { return uFrameKernel.EventAggregator; } }
        public void Publish(object evt) { EventAggregator.Publish(evt); }
        public IObservable<TEvent> OnEvent<TEvent>() { return EventAggregator.GetEvent<TEvent>(); }

        protected virtual IEnumerator Start()
        {
            while (!uFrameKernel.IsKernelLoaded) yield return null;
            KernelLoading();
            KernelLoaded();
        }

        protected virtual void KernelLoading() { uFrameKernel.Container.Inject(this); }
        public virtual void KernelLoaded() { }
    }

}

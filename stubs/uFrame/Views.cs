// Replacement for uFrame's views: a ViewBase takes its view model from the container by
// identifier, else creates it through its controller, then binds; view components and bindings.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Invert.StateMachine;
using uFrame.Kernel;
using UnityEngine;

namespace uFrame.MVVM
{
    public class ViewBase : uFrameComponent
    {
        [SerializeField] string _Identifier;
        // When set, InitializeViewModel also runs on a view model taken from the container.
        public bool OverrideViewModel;

        ViewModel _viewModel;
        bool _initialized, _bound;
        internal readonly List<IDisposable> bindings = new List<IDisposable>();

        public virtual Type ViewModelType { get { return typeof(ViewModel); } }
        public virtual string DefaultIdentifier { get { return null; } }
        public virtual string Identifier
        {
            get { return string.IsNullOrEmpty(_Identifier) ? DefaultIdentifier : _Identifier; }
            set { _Identifier = value; }
        }

        // Setting another view model unbinds the old one and, once the view is set up, binds the new.
        public ViewModel ViewModelObject
        {
            get { return _viewModel; }
            set
            {
                Unbind();
                _viewModel = value;
                if (_initialized && value != null) { Bind(); _bound = true; }
            }
        }

        protected virtual void InitializeViewModel(ViewModel model) { }
        public virtual void Bind() { }

        public void Unbind()
        {
            foreach (var d in bindings.ToList()) d.Dispose();
            bindings.Clear();
            _bound = false;
        }

        // The view model this view shows: from the container under its identifier, else a new one.
        public ViewModel FetchViewModel()
        {
            if (_viewModel != null) return _viewModel;
            var id = Identifier;
            var vm = string.IsNullOrEmpty(id) ? null : uFrameKernel.Container.Resolve(ViewModelType, id) as ViewModel;
            if (vm == null)
            {
                vm = Controller.For(ViewModelType).Create(string.IsNullOrEmpty(id) ? Guid.NewGuid().ToString() : id);
                InitializeViewModel(vm);
                if (!string.IsNullOrEmpty(id)) uFrameKernel.Container.RegisterInstance(ViewModelType, vm, id, false);
            }
            else if (OverrideViewModel) InitializeViewModel(vm);
            return _viewModel = vm;
        }

        protected override void KernelLoading()
        {
            base.KernelLoading();
            FetchViewModel();
            _initialized = true;
            if (!_bound) { Bind(); _bound = true; }
        }

        // The bindings, also called on the view itself (this.BindProperty(...)).
        public IDisposable BindProperty<T>(P<T> property, Action<T> changed, bool onlyWhenChanged = true) { return Bindings.ViewBindings.BindProperty(this, property, changed, onlyWhenChanged); }
        public IDisposable BindStateProperty<T>(StateMachine property, Action<T> changed, bool onlyWhenChanged = true) where T : State { return Bindings.ViewBindings.BindStateProperty(this, property, changed, onlyWhenChanged); }
        public IDisposable BindStateProperty(StateMachine property, Action<State> changed, bool onlyWhenChanged = true) { return Bindings.ViewBindings.BindStateProperty(this, property, changed, onlyWhenChanged); }
        public IDisposable BindCollection<T>(ModelCollection<T> collection, Action<T> onAdd, Action<T> onRemove) { return Bindings.ViewBindings.BindCollection(this, collection, onAdd, onRemove); }
        public IDisposable BindCommandExecuted<T>(Signal<T> signal, Action<T> executed) where T : ViewModelCommand { return Bindings.ViewBindings.BindCommandExecuted(this, signal, executed); }

        public virtual void Update() { }
        protected virtual void OnEnable() { }
        protected virtual void OnDisable() { }
        protected virtual void OnDestroy() { Unbind(); }
    }

    public class ViewComponent : MonoBehaviour
    {
        public ViewBase View { get; set; }
        public virtual void Awake()
        {
            if (View == null) View = GetComponent<ViewBase>();
        }
    }

    public static class ViewExtensions
    {
        public static T GetView<T>(this Component component) where T : ViewBase { return component.GetComponent<T>(); }
        public static T GetView<T>(this GameObject gameObject) where T : ViewBase { return gameObject.GetComponent<T>(); }
    }
}

namespace uFrame.MVVM.Services
{
    public static class ViewService
    {
        public static ViewModel FetchViewModel(ViewBase view) { return view == null ? null : view.FetchViewModel(); }
    }
}

namespace uFrame.MVVM.Bindings
{
    public static class ViewBindings
    {
        static IDisposable Keep(ViewBase view, IDisposable d) { view.bindings.Add(d); return d; }

        // Calls the handler with the current value, then on each set (or each change, when
        // onlyWhenChanged is set).
        public static IDisposable BindProperty<T>(ViewBase view, P<T> property, Action<T> changed, bool onlyWhenChanged = true)
        {
            changed(property.Value);
            var last = property.Value;
            return Keep(view, property.Subscribe(new Observer<T>(v =>
            {
                if (onlyWhenChanged && EqualityComparer<T>.Default.Equals(v, last)) return;
                last = v;
                changed(v);
            })));
        }

        public static IDisposable BindStateProperty<T>(ViewBase view, StateMachine property, Action<T> changed, bool onlyWhenChanged = true) where T : State
        {
            return BindProperty<State>(view, property, s => changed((T)s), onlyWhenChanged);
        }

        public static IDisposable BindStateProperty(ViewBase view, StateMachine property, Action<State> changed, bool onlyWhenChanged = true)
        {
            return BindProperty<State>(view, property, changed, onlyWhenChanged);
        }

        // Calls onAdd for the items already there, then onAdd and onRemove as items come and go.
        public static IDisposable BindCollection<T>(ViewBase view, ModelCollection<T> collection, Action<T> onAdd, Action<T> onRemove)
        {
            foreach (var item in collection.ToList()) onAdd(item);
            NotifyCollectionChangedEventHandler handler = (s, e) =>
            {
                if (e.OldItems != null && onRemove != null) foreach (T item in e.OldItems) onRemove(item);
                if (e.NewItems != null && onAdd != null) foreach (T item in e.NewItems) onAdd(item);
            };
            collection.CollectionChanged += handler;
            return Keep(view, new Disposer(() => collection.CollectionChanged -= handler));
        }

        // Calls the handler after the command's controller handler has run.
        public static IDisposable BindCommandExecuted<T>(ViewBase view, Signal<T> signal, Action<T> executed) where T : ViewModelCommand
        {
            return Keep(view, signal.Subscribe(new Observer<T>(executed)));
        }

        public static T EnsureComponent<T>(this GameObject gameObject) where T : Component
        {
            return gameObject.GetComponent<T>() ?? gameObject.AddComponent<T>();
        }

        // Disposes when the object is destroyed.
        public static IDisposable DisposeWith(this IDisposable disposable, GameObject gameObject)
        {
            var watcher = EnsureComponent<DestroyWatcher>(gameObject);
            watcher.disposables.Add(disposable);
            return disposable;
        }

        // Disposes at the next set of the property (or its next change, when onlyWhenChanged).
        public static IDisposable DisposeWhenChanged<T>(this IDisposable disposable, P<T> property, bool onlyWhenChanged = true)
        {
            var start = property.Value;
            IDisposable watch = null;
            watch = property.Subscribe(new Observer<T>(v =>
            {
                if (onlyWhenChanged && EqualityComparer<T>.Default.Equals(v, start)) return;
                disposable.Dispose();
                watch?.Dispose();
            }));
            return disposable;
        }

        internal sealed class Observer<T> : IObserver<T>
        {
            readonly Action<T> next;
            public Observer(Action<T> next) { this.next = next; }
            public void OnNext(T value) { next(value); }
            public void OnError(Exception error) { throw error; }
            public void OnCompleted() { }
        }

        internal sealed class Disposer : IDisposable
        {
            Action dispose;
            public Disposer(Action dispose) { this.dispose = dispose; }
            public void Dispose() { dispose?.Invoke(); dispose = null; }
        }
    }

    public class DestroyWatcher : MonoBehaviour
    {
        internal readonly List<IDisposable> disposables = new List<IDisposable>();
        void OnDestroy() { foreach (var d in disposables) d.Dispose(); disposables.Clear(); }
    }
}

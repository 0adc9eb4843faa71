// Replacement for uFrame MVVM: view models with observable properties (P<T>), command signals,
// model collections, controllers and view-model managers, and their container registrations.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Reactive.Subjects;
using uFrame.IOC;
using uFrame.Kernel;

namespace uFrame.MVVM
{
    public interface IObservableProperty
    {
        string PropertyName { get; }
        object ObjectValue { get; }
        ViewModel Owner { get; }
    }

    public class P<T> : IObservableProperty, IObservable<T>
    {
        readonly Subject<T> changes = new Subject<T>();
        T _value;

        public P() { }
        public P(T value) { _value = value; }
        public P(ViewModel owner, string propertyName) { Owner = owner; PropertyName = propertyName; }

        public ViewModel Owner { get; set; }
        public string PropertyName { get; set; }
        public object ObjectValue { get { return _value; } }

        // Every set tells the subscribers, whether or not the value differs.
        public virtual T Value
        {
            get { return _value; }
            set { _value = value; changes.OnNext(value); }
        }

        public void OnNext(T value) { Value = value; }
        public IDisposable Subscribe(IObserver<T> observer) { return changes.Subscribe(observer); }
        public override string ToString() { return _value == null ? "null" : _value.ToString(); }
    }

    public class ModelCollection<T> : ObservableCollection<T>, IObservableProperty
    {
        public ModelCollection() { }
        public ModelCollection(ViewModel owner, string propertyName) { Owner = owner; PropertyName = propertyName; }
        public ViewModel Owner { get; set; }
        public string PropertyName { get; set; }
        public object ObjectValue { get { return this; } }

        public void AddRange(IEnumerable<T> items) { foreach (var i in items.ToList()) Add(i); }

        // Removes item by item, so that remove handlers see each one.
        protected override void ClearItems() { while (Count > 0) RemoveAt(0); }

        public override string ToString() { return "[" + string.Join(", ", this.Select(x => x == null ? "null" : x.ToString())) + "]"; }
    }

    public class ViewModelCommand
    {
        public ViewModel Sender { get; set; }
    }

    public interface ISignal { }

    public class Signal<TClass> : ISignal, IObservable<TClass> where TClass : ViewModelCommand
    {
        readonly Subject<TClass> executed = new Subject<TClass>();
        public Signal(ViewModel owner) { Owner = owner; }
        public ViewModel Owner { get; private set; }
        public Action<TClass> Action { get; set; }

        // Sets the sender, runs the controller's handler, then tells the subscribers.
        public void OnNext(TClass command)
        {
            command.Sender = Owner;
            if (Action != null) Action(command);
            executed.OnNext(command);
        }
        public void Publish(TClass command) { OnNext(command); }
        public IDisposable Subscribe(IObserver<TClass> observer) { return executed.Subscribe(observer); }
    }

    public class ViewModelPropertyInfo
    {
        /// <summary>
        /// Only the property is kept, and the element, collection, enum and computed flags are
        /// ignored, whereas uFrame's class keeps them as IsElementProperty, IsCollectionProperty,
        /// IsEnum and IsComputed.
        /// </summary>
        public ViewModelPropertyInfo(IObservableProperty property, bool isElementProperty, bool isCollectionProperty, bool isEnum, bool isComputed = false)
        {
            Property = property;
        }
        public IObservableProperty Property { get; private set; }
    }

    public class ViewModelCommandInfo
    {
        /// <summary>
        /// The name and signal are ignored, so an instance holds only ParameterType, whereas
        /// uFrame's class keeps them as Name and Signal.
        /// </summary>
        public ViewModelCommandInfo(string name, ISignal signal) { }
        public Type ParameterType { get; set; }
    }

    public class ViewModel : IDisposable
    {
        public ViewModel() : this(uFrameKernel.EventAggregator) { }
        public ViewModel(IEventAggregator aggregator)
        {
            Aggregator = aggregator;
            Bind();
        }

        public IEventAggregator Aggregator { get; set; }
        public virtual string Identifier { get; set; }

        public virtual void Bind() { }
        public virtual void Read(ISerializerStream stream) { }
        public virtual void Write(ISerializerStream stream) { }
        protected virtual void FillCommands(List<ViewModelCommandInfo> list) { }
        protected virtual void FillProperties(List<ViewModelPropertyInfo> list) { }

        public List<ViewModelPropertyInfo> GetViewModelProperties()
        {
            var list = new List<ViewModelPropertyInfo>();
            FillProperties(list);
            return list;
        }

        public void Publish(object evt) { Aggregator.Publish(evt); }
        public virtual void Dispose() { }
        public override string ToString() { return GetType().Name + "(" + Identifier + ")"; }
    }

    public interface IViewModelManager : IEnumerable<ViewModel>
    {
        void Add(ViewModel viewModel);
        void Remove(ViewModel viewModel);
    }

    public class ViewModelManager<T> : IViewModelManager where T : ViewModel
    {
        readonly List<T> viewModels = new List<T>();
        public void Add(ViewModel viewModel) { if (!viewModels.Contains((T)viewModel)) viewModels.Add((T)viewModel); }
        public void Remove(ViewModel viewModel) { viewModels.Remove(viewModel as T); }
        public IEnumerator<ViewModel> GetEnumerator() { return viewModels.Cast<ViewModel>().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class Controller
    {
        [Inject] public IEventAggregator EventAggregator { get; set; }
        [Inject] public IUFrameContainer Container { get; set; }

        public virtual void Setup() { }
        public virtual void Initialize(ViewModel viewModel) { }
        public virtual ViewModel CreateEmpty() { throw new NotImplementedException(GetType().Name + " creates no view model"); }
        public virtual void DisposingViewModel(ViewModel viewModel) { }

        public ViewModel Create(string identifier)
        {
            var vm = CreateEmpty();
            vm.Identifier = identifier;
            Initialize(vm);
            return vm;
        }

        public void Publish(object evt) { EventAggregator.Publish(evt); }
        public IObservable<TEvent> OnEvent<TEvent>() { return EventAggregator.GetEvent<TEvent>(); }

        public TViewModel CreateViewModel<TViewModel>(string identifier = null) where TViewModel : ViewModel
        {
            return CreateFor<TViewModel>(identifier);
        }

        // Creates a view model through the controller registered for its type.
        public static TViewModel CreateFor<TViewModel>(string identifier) where TViewModel : ViewModel
        {
            return (TViewModel)For(typeof(TViewModel)).Create(identifier ?? Guid.NewGuid().ToString());
        }

        // The controller of a view model type: XController for XViewModel, else that of a base type.
        public static Controller For(Type viewModelType)
        {
            for (var t = viewModelType; t != null && t != typeof(ViewModel); t = t.BaseType)
            {
                var c = uFrameKernel.Container.Resolve(typeof(Controller), NameOf(t)) as Controller;
                if (c != null) return c;
            }
            throw new InvalidOperationException("No controller is registered for " + viewModelType.Name);
        }

        internal static string NameOf(Type viewModelType)
        {
            var n = viewModelType.Name;
            return (n.EndsWith("ViewModel") ? n.Substring(0, n.Length - "ViewModel".Length) : n) + "Controller";
        }
    }

    public static class ContainerExtensions
    {
        static string ElementName(Type viewModelType)
        {
            var n = viewModelType.Name;
            return n.EndsWith("ViewModel") ? n.Substring(0, n.Length - "ViewModel".Length) : n;
        }

        // The manager is injected by element name: [Inject("GameCore")] for GameCoreViewModel.
        public static void RegisterViewModelManager<TViewModel>(this IUFrameContainer container, IViewModelManager manager)
        {
            container.RegisterInstance(typeof(IViewModelManager), manager, ElementName(typeof(TViewModel)), false);
        }

        public static void RegisterController<TController>(this IUFrameContainer container, TController controller) where TController : Controller
        {
            container.RegisterInstance(typeof(TController), controller, null, false);
            container.RegisterInstance(typeof(Controller), controller, typeof(TController).Name, false);
        }

        public static void RegisterViewModel<TViewModel>(this IUFrameContainer container, TViewModel viewModel, string identifier) where TViewModel : ViewModel
        {
            for (var t = viewModel.GetType(); t != typeof(ViewModel).BaseType; t = t.BaseType)
                container.RegisterInstance(t, viewModel, identifier, false);
            container.RegisterInstance(typeof(TViewModel), viewModel, identifier, false);
        }
    }
}

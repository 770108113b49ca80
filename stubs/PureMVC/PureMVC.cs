// A small working replacement for the PureMVC framework (no registry here serves it): the facade,
// mediators, proxies and commands the game's code calls. A notification reaches, at once, the
// command registered for it and each registered mediator that lists its name.
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;

namespace PureMVC.Interfaces
{
    public interface INotification
    {
        string Name { get; }
        object Body { get; }
    }

    public interface IMediator
    {
        string MediatorName { get; }
        object ViewComponent { get; }
        IList<string> ListNotificationInterests();
        void HandleNotification(INotification notification);
        void OnRegister();
        void OnRemove();
    }
}

namespace PureMVC.Patterns
{
    public class Notification : INotification
    {
        public Notification(string name, object body)
        {
            Name = name;
            Body = body;
        }

        public string Name { get; private set; }

        public object Body { get; private set; }
    }

    public class Notifier
    {
        public virtual void SendNotification(string notificationName, object body = null)
        {
            Facade.m_instance.SendNotification(notificationName, body);
        }
    }

    public class Facade
    {
        protected internal static Facade m_instance;
        private readonly List<IMediator> _mediators = new List<IMediator>();
        private readonly Dictionary<string, Proxy> _proxies = new Dictionary<string, Proxy>();
        private readonly Dictionary<string, Type> _commands = new Dictionary<string, Type>();

        protected Facade()
        {
            m_instance = this;
        }

        public void RegisterMediator(IMediator mediator)
        {
            // Added even when a mediator of the same name is already registered, so both get
            // notifications, unlike PureMVC, which keeps the first and ignores the new one.
            _mediators.Add(mediator);
            mediator.OnRegister();
        }

        public void RemoveMediator(string mediatorName)
        {
            IMediator mediator = _mediators.Find(m => m.MediatorName == mediatorName);
            if (mediator == null) return;
            _mediators.Remove(mediator);
            mediator.OnRemove();
        }

        public void RegisterProxy(Proxy proxy)
        {
            // The proxy gets no OnRegister call here, unlike PureMVC, which calls it when the
            // proxy is registered.
            _proxies[proxy.ProxyName] = proxy;
        }

        public Proxy RetrieveProxy(string proxyName)
        {
            Proxy proxy;
            return _proxies.TryGetValue(proxyName, out proxy) ? proxy : null;
        }

        public void RegisterCommand(string notificationName, Type commandType)
        {
            _commands[notificationName] = commandType;
        }

        public void SendNotification(string notificationName, object body = null)
        {
            var notification = new Notification(notificationName, body);
            Type commandType;
            if (_commands.TryGetValue(notificationName, out commandType))
            {
                ((SimpleCommand)Activator.CreateInstance(commandType)).Execute(notification);
            }
            foreach (var mediator in _mediators.ToArray())
            {
                if (mediator.ListNotificationInterests().Contains(notificationName)) mediator.HandleNotification(notification);
            }
        }
    }

    public class Mediator : Notifier, IMediator
    {
        public Mediator(string mediatorName, object viewComponent = null)
        {
            MediatorName = mediatorName;
            ViewComponent = viewComponent;
        }

        public string MediatorName { get; private set; }

        public object ViewComponent { get; private set; }

        public virtual IList<string> ListNotificationInterests() { return new List<string>(); }

        public virtual void HandleNotification(INotification notification) { }

        public virtual void OnRegister() { }

        public virtual void OnRemove() { }
    }

    public class Proxy : Notifier
    {
        public Proxy(string proxyName)
        {
            ProxyName = proxyName;
        }

        public string ProxyName { get; private set; }
    }

    public class SimpleCommand : Notifier
    {
        public virtual void Execute(INotification notification) { }
    }
}

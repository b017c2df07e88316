// Stand-in for MvvmCross 3's Messenger and WebBrowser plugins (portable parts): a messenger that
// hands each published message to the subscribers of its type, and the web browser task's interface.
using System;
using System.Collections.Generic;
using System.Linq;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Plugins;

namespace Cirrious.MvvmCross.Plugins.Messenger
{
    public abstract class MvxMessage
    {
        protected MvxMessage(object sender)
        {
            Sender = sender;
        }

        public object Sender { get; private set; }
    }

    public sealed class MvxSubscriptionToken
    {
        public MvxSubscriptionToken(Guid id)
        {
            Id = id;
        }

        public Guid Id { get; private set; }
    }

    public interface IMvxMessenger
    {
        MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage;
        void Publish<TMessage>(TMessage message) where TMessage : MvxMessage;
        bool HasSubscriptionsFor<TMessage>() where TMessage : MvxMessage;
    }

    public class MvxMessengerHub : IMvxMessenger
    {
        private readonly Dictionary<Type, List<Action<object>>> _subscriptions = new Dictionary<Type, List<Action<object>>>();

        public MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage
        {
            List<Action<object>> actions;
            if (!_subscriptions.TryGetValue(typeof(TMessage), out actions))
            {
                _subscriptions[typeof(TMessage)] = actions = new List<Action<object>>();
            }
            // Holds each action strongly for the hub's life and returns a token that is not linked
            // to it; MvvmCross by default keeps only a weak reference to the action.
            actions.Add(message => deliveryAction((TMessage)message));
            return new MvxSubscriptionToken(Guid.NewGuid());
        }

        public void Publish<TMessage>(TMessage message) where TMessage : MvxMessage
        {
            List<Action<object>> actions;
            if (_subscriptions.TryGetValue(message.GetType(), out actions))
            {
                foreach (var action in actions.ToList())
                {
                    action(message);
                }
            }
        }

        public bool HasSubscriptionsFor<TMessage>() where TMessage : MvxMessage
        {
            List<Action<object>> actions;
            return _subscriptions.TryGetValue(typeof(TMessage), out actions) && actions.Any();
        }
    }

    public class PluginLoader : IMvxPluginLoader
    {
        public void EnsureLoaded()
        {
            if (!Mvx.CanResolve<IMvxMessenger>())
            {
                Mvx.RegisterSingleton<IMvxMessenger>(new MvxMessengerHub());
            }
        }
    }
}

namespace Cirrious.MvvmCross.Plugins.WebBrowser
{
    public interface IMvxWebBrowserTask
    {
        void ShowWebPage(string url);
    }

    /// <summary>
    /// The platform plugin registers the implementation.
    /// </summary>
    public class PluginLoader : IMvxPluginLoader
    {
        public void EnsureLoaded()
        {
        }
    }
}

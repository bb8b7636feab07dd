/*
 * Wraps a contact for display. Its Id, photo URL and a title of given name and surname joined by a
 * space are read from the contact on each access.
 */
using System;
using Prism.Regions;
using IxdeRix.Greetd.ApiClient.Models;
using IxdeRix.Greetd.UI.Common.Prism;

namespace IxdeRix.Greetd.UI.Modules.TimeKeeper.ViewModels
{
    [RegionMemberLifetime(KeepAlive = false)]
    public class MemberViewModel : CustomBindableBase
    {
        private readonly Contact _member;

        public Guid Id => _member.Id;

        public string Photo => _member.Photo.Url;

        public string Title => _member.GivenName + " " + _member.Surname;

        public MemberViewModel(Contact member)
        {
            _member = member;
        }
    }
}

namespace Comet3.RetrieveData.Profiles
{
    using Comet3.Objects;
    using System;
    using System.Linq;

    /// <summary>
    /// A profile with no commands of its own: it sends those of its sibling profile for the items
    /// it is given, or for every item the sibling supports when it is given none, and throws for
    /// any other item.
    /// </summary>
    public abstract class MirroredRetrieveProfile<TSibling> : IRetrieveProfile
        where TSibling : IRetrieveProfile, new()
    {
        protected static readonly TSibling Sibling = new TSibling();

        private readonly RetrieveItem[] items;

        protected MirroredRetrieveProfile(params RetrieveItem[] items) => this.items = items;

        public bool SupportsItem(RetrieveItem item) =>
            items.Length == 0 ? Sibling.SupportsItem(item) : items.Contains(item);

        public virtual string BuildCommand(RetrieveRequest request, RetrieveItem item) => SupportsItem(item)
            ? Sibling.BuildCommand(request, item)
            : throw new InvalidOperationException($"Unsupported retrieve item: {item}");
    }
}

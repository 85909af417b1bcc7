/*
 * Serializable container holding one array of BuildDefinitionEntry values, implementing
 * IJsonSerializable.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Launcher.Core
{
    [Serializable]
    public class BuildDefinition : IJsonSerializable
    {
        public BuildDefinitionEntry[] Entries;
    }
}

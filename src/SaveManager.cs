/*
 * Stores the two save objects in PlayerPrefs under separate keys, each as Base64 text of a
 * BinaryFormatter stream. The Save overloads serialize and store. Load returns a fresh default
 * object when its key is absent, and otherwise deserializes, which raises onLoadingDone with
 * SUCCESS; a missing key raises no event. The nested binder makes stored type names resolve
 * against the running assembly.
 */
using UnityEngine;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System;

public class SaveManager : ISave<SavedPacks>, ISave<SavedProperties>
{
    private string saveKey = "serializedDataNew";
    private string saveKeyPacks = "serializedDataPacks";
    public event LoadingDone onLoadingDone;
    #region ISave<SavedPacks> Members

    /// <summary>
    /// This explicit implementation is reached only through an ISave&lt;SavedPacks&gt; reference;
    /// the public Load below serves SavedProperties.
    /// </summary>
    SavedPacks ISave<SavedPacks>.Load()
    {
        SavedPacks loadedData = new SavedPacks();
        if (!PlayerPrefs.HasKey(GetSaveKeyPacks()))
        {
            Debug.Log("Error: " + GetSaveKeyPacks() + " does not exist-> set default value ");
        }
        else
        {
            string data = PlayerPrefs.GetString(GetSaveKeyPacks());
            loadedData = DeserializePropertiesPacks(data);
        }
        return loadedData;
    }
    public void TriggerLoadingDoneEvent(LoadMessages errorMessage)
    {
        if (onLoadingDone != null)
        {
            onLoadingDone(errorMessage);
        }
    }
    #endregion

    #region ISave Members

    public void Save(SavedProperties dataToSave)
    {
        string saveString = SerializeProperties(dataToSave);
        PlayerPrefs.SetString(GetSaveKey(), saveString);
    }

    public void Save(SavedPacks dataToSave)
    {
        string saveString = SerializeProperties(dataToSave);
        PlayerPrefs.SetString(GetSaveKeyPacks(), saveString);
    }

    public SavedProperties Load()
    {
        SavedProperties loadedData = new SavedProperties();
        if (!PlayerPrefs.HasKey(GetSaveKey()))
        {
            Debug.Log("Error: " + GetSaveKey() + " does not exist-> set default value ");
        }
        else
        {
            string data = PlayerPrefs.GetString(GetSaveKey());
            loadedData = DeserializeProperties(data);
        }
        return loadedData;
    }

    #endregion

    public string SerializeProperties(SavedProperties dataToSave)
    {
        // Tells the Mono runtime to use its reflection-based serializer before the formatter runs.
        System.Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");
        MemoryStream ms = new MemoryStream();
        BinaryFormatter bf = new BinaryFormatter();
        bf.Binder = new VersionDeserializationBinder();
        bf.Serialize(ms, dataToSave);
        // GetBuffer returns the stream's whole underlying array, which can be longer than the
        // bytes written. On load, the formatter reads only the object graph, so the trailing bytes
        // are ignored.
        string data = Convert.ToBase64String(ms.GetBuffer());
        return data;
    }
    public string SerializeProperties(SavedPacks dataToSave)
    {
        System.Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");
        MemoryStream ms = new MemoryStream();
        BinaryFormatter bf = new BinaryFormatter();
        bf.Binder = new VersionDeserializationBinder();
        bf.Serialize(ms, dataToSave);
        string data = Convert.ToBase64String(ms.GetBuffer());
        return data;
    }
    #region Save/Load Utilities

    public SavedProperties DeserializeProperties(string content)
    {
        System.Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");
        MemoryStream ms = new MemoryStream(Convert.FromBase64String(content));
        BinaryFormatter bf = new BinaryFormatter();
        bf.Binder = new VersionDeserializationBinder();
        SavedProperties loaded = new SavedProperties();
        // The as cast gives null rather than an exception if the stream holds another type, and
        // the event below is raised either way.
        loaded = bf.Deserialize(ms) as SavedProperties;
        TriggerLoadingDoneEvent(LoadMessages.SUCCESS);
        return loaded;
    }
    public SavedPacks DeserializePropertiesPacks(string content)
    {
        System.Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");
        MemoryStream ms = new MemoryStream(Convert.FromBase64String(content));
        BinaryFormatter bf = new BinaryFormatter();
        bf.Binder = new VersionDeserializationBinder();
        SavedPacks loaded = new SavedPacks();
        loaded = bf.Deserialize(ms) as SavedPacks;
        TriggerLoadingDoneEvent(LoadMessages.SUCCESS);
        return loaded;
    }
    public string GetSaveKey()
    {
        return saveKey;
    }
    public string GetSaveKeyPacks()
    {
        return saveKeyPacks;
    }

    #endregion
    // version checking method
    public sealed class VersionDeserializationBinder : SerializationBinder
    {

        /// <summary>
        /// Any recorded assembly name is swapped for this assembly's full name so the type is
        /// looked up here. Type.GetType returns null when the type isn't found, and a null result,
        /// like the one for empty names, leaves the formatter to its own lookup.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            if (!string.IsNullOrEmpty(assemblyName) && !string.IsNullOrEmpty(typeName))
            {
                Type typeToDeserialize = null;

                assemblyName = System.Reflection.Assembly.GetExecutingAssembly().FullName;

                // The following line of code returns the type.
                typeToDeserialize = System.Type.GetType(String.Format("{0}, {1}", typeName, assemblyName));

                return typeToDeserialize;
            }

            return null;
        }
    }
}

using System;



/// <summary>
/// There is no cloud service: a load reports ERROR, so GameManager falls back to the local save.
/// </summary>
public  class CloudSaveManager: ICloudSave<SavedProperties>
{

    public event CloudLoadingDone onCloudLoadingDone;

    public void TriggerCloudLoadingDoneEvent(LoadMessages errorMessage)
    {
        if (onCloudLoadingDone != null)
        {
            onCloudLoadingDone(errorMessage);
        }

    }

    public void CloudSave(SavedProperties dataToSave)
    {
        throw new NotSupportedException("Cloud save is not available.");
    }

    public SavedProperties CloudLoad()
    {
        TriggerCloudLoadingDoneEvent(LoadMessages.ERROR);
        return null;
    }
}

using System;



/// <summary>
/// Only the completion event works; saving or loading throws, so GameManager's cloudSave flag must
/// stay off.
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
        throw new NotSupportedException("Cloud load is not available.");
    }
}

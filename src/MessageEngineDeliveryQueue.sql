CREATE TABLE MessageEngineDeliveryQueue (
    DeliveryQueueID INT PRIMARY KEY,
    EncounterID INT,
    RecipientName NVARCHAR(100),
    RecipientAddress NVARCHAR(50),
    DeliveryQueueStatus NVARCHAR(100),
    DeliveryQueueStatusID NVARCHAR(1),
    DeliveryQueueTypeID NVARCHAR(2)
);

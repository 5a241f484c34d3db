-- The SQLite tables of the EF model (Model/ValteRo.ssdl). Keys are declared int, not INTEGER: SQLite hands
-- INTEGER back as Int64, which EF rejects for an Int32 key.
CREATE TABLE Customer (
    CustomerID int NOT NULL PRIMARY KEY,
    FirstName nvarchar,
    LastName nvarchar,
    LastUpdatedOn datetime NOT NULL
);
CREATE TABLE "Order" (
    OrderID int NOT NULL PRIMARY KEY
);

CREATE TABLE IF NOT EXISTS "Users" ("User_Id" serial PRIMARY KEY, "First_Name" text, "Last_Name" text, "Email" text, "Password" text, "Address" text);
CREATE TABLE IF NOT EXISTS "Admins" ("Email" text PRIMARY KEY, "Password" text);
CREATE TABLE IF NOT EXISTS "Products" ("Product_Id" serial PRIMARY KEY, "Product_Name" text, "Product_Company" text, "Product_Price" integer NOT NULL, "Product_Quantity" integer NOT NULL, "Product_Color" text, "Product_Image" text);
CREATE TABLE IF NOT EXISTS "ReViews" ("ReView_Id" serial PRIMARY KEY, "Name" text, "Email" text, "Message" text);
CREATE TABLE IF NOT EXISTS "Carts" ("Record_Id" serial PRIMARY KEY, "Cart_Id" text, "Product_Id" integer NOT NULL REFERENCES "Products" ON DELETE CASCADE, "Count" integer NOT NULL);

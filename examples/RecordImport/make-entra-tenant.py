#!/usr/bin/env python3
"""Writes an Entra tenant file for the Graph stand-in: N Intune managed devices (one without a
serial number) and N Entra devices, with the app's permissions granted, or none with --refused.
usage: make-entra-tenant.py <out.json> [N] [--refused]"""
import json, sys

args = [a for a in sys.argv[1:] if a != "--refused"]
n = int(args[1]) if len(args) > 1 else 120
oses = [("Windows", "Dell Inc.", "Latitude 5420"), ("macOS", "Apple", "MacBook Air"), ("iOS", "Apple", "iPad (9th generation)")]
managed, devices = [], []
for i in range(n):
    os_, maker, model = oses[i % 3]
    aad = "aad-%04d" % i
    managed.append({"id": "mdm-%04d" % i, "deviceName": "DEV-%04d" % i, "serialNumber": "" if i == 3 else "MS%05d" % (i * 41 % 100000),
                    "manufacturer": maker, "model": model, "operatingSystem": os_, "osVersion": "10.%d" % (i % 7),
                    "userPrincipalName": "user%d@contoso.example" % i, "azureADDeviceId": aad,
                    "lastSyncDateTime": "2026-11-%02dT08:00:00Z" % (1 + i % 28)})
    devices.append({"id": "obj-%04d" % i, "deviceId": aad, "displayName": "DEV-%04d" % i, "manufacturer": maker, "model": model,
                    "operatingSystem": os_, "operatingSystemVersion": "10.%d" % (i % 7), "accountEnabled": True, "trustType": "AzureAd"})
permissions = [] if "--refused" in sys.argv else ["Device.Read.All", "DeviceManagementManagedDevices.Read.All", "Group.Read.All"]
json.dump({"permissions": permissions, "managedDevices": managed, "devices": devices,
           "groups": [{"id": "grp-1", "displayName": "O'Brien Lab", "description": "Lab devices"}]}, open(args[0], "w"), indent=1)
